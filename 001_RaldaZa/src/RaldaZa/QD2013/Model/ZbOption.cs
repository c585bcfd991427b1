using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Adds no members to GcKeyValue. It is the item type of both lists in ZbOption.
    /// </summary>
    [Serializable]
    public class GcEnvItem : GcKeyValue
    {

    // Plain values the callers read and write; each keeps the value last set.
    public override string Code { get; set; }
    public int IsJg { get; set; }
    public string TotalCode { get; set; }
    public int TotalValue { get; set; }
    }

    /// <summary>
    /// 控制整个标案文件的一些选项
    /// </summary>
    [Serializable]
    public class ZbOption : Element
    {
        private GcKeyValueList<GcEnvItem> _gcEnvItemList;
        private string _zbFa;
        private string _fileState;
        private bool _isToolInitialized = false;
        private GcKeyValueList<GcEnvItem> _customGsValue;
        public GcKeyValueList<GcEnvItem> GcEnvItemList
        {
            // Created on first read with this option as owner, so the getter never returns null.
            // Setting null makes the next read create an empty list.
            get { return _gcEnvItemList ?? (_gcEnvItemList = new GcKeyValueList<GcEnvItem>(this)); }
            set { _gcEnvItemList = value; }
        }

        /// <summary>
        /// 标案方式 工程量清单比较法，定额法计价模式法，工程量预算标底法
        /// </summary>
        public string ZbFa
        {
            get { return _zbFa; }
            set { _zbFa = value; }
        }

        /// <summary>
        /// 打开文件类型
        /// </summary>
        public string FileState
        {
            get { return _fileState; }
            set { _fileState = value; }
        }


        /// <summary>
        /// 自定义公式工具是否已初始化完成
        /// </summary>
        public bool IsToolInitialized
        {
            get
            {
                return _isToolInitialized;
            }
            set { _isToolInitialized = value; }
        }
        public ZbOption()
            : base()
        {
        }

        public ZbOption(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// 自定义公司计费列表
        /// </summary>
        public GcKeyValueList<GcEnvItem> CustomGsValue
        {
            get
            {
                // Same lazy creation as GcEnvItemList.
                return _customGsValue ?? (_customGsValue = new GcKeyValueList<GcEnvItem>(this));
            }
            set { _customGsValue = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool IsCallya { get; set; }
    }
}
