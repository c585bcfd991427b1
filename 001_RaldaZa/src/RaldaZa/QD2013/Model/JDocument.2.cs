using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 文档的选项
    /// </summary>
    [Serializable]
    public class DocumentOptions
    {
        /// <summary>
        /// Marked Serializable, so binary serialization stores every field, private ones included;
        /// renaming or removing a field changes the stored form.
        /// </summary>
        public bool IsExistKzj { get; set; }

        /// <summary>
        /// 是否显示控制价
        /// </summary>
        public GcShowKind KzjShowKind
        {
            get;
            set;
        }

        private bool isExistKzj = false;
       

        /// <summary>
        /// 是否显示审定价
        /// </summary>
        public GcShowKind ShShowKind
        {
            get;
            set;
        }

        private GcShowKind kzjShowKind = GcShowKind.肯定显示;

        private GcShowKind shShowKind = GcShowKind.肯定显示;

        // Plain values the callers read and write; each keeps the value last set.
        public bool IsEnableYaGl { get; set; }
        public bool IsRaldaZa { get; set; }

        /// <summary>
        /// 安全文明施工费: the settings the safety fee is adjusted by.
        /// </summary>
        public DocumentAqwmsgfOption Aqwmsgf { get; set; } = new DocumentAqwmsgfOption();
    }

   
     /// <summary>
    /// 工程清单文档的基类
    /// </summary>
    [Serializable]
    public class JDocumentBase
    {
    }
}
