using System;
using System.Collections;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    /// <summary>
    /// 用户输入的造价指标列表
    /// 经过计算后，将汇总结果放到SbHzItem所在位置.
    /// 说明：
    /// 1）如果SbItem所在指标位置和路径之前没有指定，
    /// 路径的构建，应该按照目录和目录排列的顺序调整.
    /// 
    /// 2) 有些子目的计算，在目录的计算规则有调整，应该先执行用户定义的目录计算规则，确定格式
    /// 再填入相应的值，而不能在填入之后再做调整.
    /// 如清单510101001A001，目录规则改变的位置，
    /// 
    /// 3)重要, 应该先确定指标目录格式，再生成指标类型.
    /// 在接收数据时，如果该目录类型还没有添加，则立即添加.
    /// 这样，整个目录的格式得以确定. 
    /// 
    /// 程序体现
    /// 4) 确认SbItem在目录中的层级关系，以便在工具面板正确展现
    /// 到该指标用户定义的目录格式.比如工料机表可能就需要.
    /// </summary>
    [Serializable]
    public class SbItemList : ElementList<SbItem>
    {
        /// <summary>
        /// 已经存在的造价指标哈希列表，用于重复判断
        /// </summary>
        [NonSerialized]
        private Hashtable _existedSbHzItems;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="owner"></param>
        public SbItemList(Object owner)
            : base(owner)
        {
            //重新设置Element.GetElementListIndex方法的实现
            this.ElementList = this;
            //下标编制器
            this.IndexObj = new SbItemListIndex(this);
        }
        /// <summary>
        /// 构造函数.
        /// 添加一个无效的构造函数，保证编译不会出错
        /// </summary>
        public SbItemList()
            : base()
        {
        }
        /// <summary>
        /// 指标项哈希列表
        /// 供新的项目指标创建或者已有指标添加项目使用。
        /// </summary>
        [XmlIgnore]
        private Hashtable ExistedSbHzItems
        {
            // Null until the first NewItem call, because the table is created lazily.
            get { return _existedSbHzItems; }
        }
        /// <summary>
        /// 子元素下标所在的列表（Element.GetElementListIndex 取下标的列表）
        /// </summary>
        [XmlIgnore]
        public IElementList ElementList { get; set; }
        /// <summary>
        /// 下标编制器
        /// </summary>
        [XmlIgnore]
        public SbItemListIndex IndexObj { get; set; }
        /// <summary>
        /// 是否已经装载
        /// </summary>
        private bool Load { get; set; }
        /// <summary>
        /// 添加一个精指标到指标列表中
        /// </summary>
        /// <param name="vItem"></param>
        public void NewItem(SbItem vItem)
        {
            // The table is [NonSerialized] and the parameterless constructor never creates it.
            // After deserialization or that constructor it is null, so it is created here on first
            // use.
            if (_existedSbHzItems == null)
            {
                _existedSbHzItems = new Hashtable();
            }
            string hashCode = vItem.HashCode;
            //如果哈希表中没有该指标，则直接加入指标哈希列表
            //并将该指标添加到列表
            if (!_existedSbHzItems.ContainsKey(hashCode))
            {
                _existedSbHzItems.Add(hashCode, vItem);
                this.Add(vItem);
            }
            //如果哈希表中已经该指标了，直接累加其指标所属工程量
            //不用再次添加
            else
            {
                // A repeat is not appended. The already-listed item is added to the new item's
                // Parent instead, which therefore must be set.
                SbItem item2 = (SbItem)_existedSbHzItems[hashCode];
                vItem.Parent.Childs.Add(item2);
            }
        }
        /// <summary>
        /// 向指标列表添加精指标
        /// </summary>
        /// <param name="sbItem"></param>
        /// <param name="ASL"></param>
        public void FindAndAddSbhz(SbItem sbItem, double ASL = 1)
        {
        }
        /// <summary>
        /// 清空无效指标列表
        /// </summary>
        public void ClearInvalidData()
        {
        }
        /// <summary>
        /// 清楚指标哈希表
        /// </summary>
        public void ClearHashTable()
        {
            // Empties the list itself and _existedSbHzItems, so re-adding an item with the same
            // code adds it to the list again.
            this.Clear();
            if (_existedSbHzItems != null)
            {
                _existedSbHzItems.Clear();
            }
        }
        /// <summary>
        /// 设置是否已经加载
        /// </summary>
        /// <param name="b"></param>
        public void SetLoad(bool b)
        {
            this.Load = b;
            this.ClearInvalidData();
        }
    }

    /// <summary>
    /// 指标列表的下标编制器：指标的下标即其在列表中的位置
    /// </summary>
    public class SbItemListIndex
    {
        /// <summary> 编制下标的指标列表 </summary>
        public SbItemList List { get; private set; }

        public SbItemListIndex(SbItemList list)
        {
            List = list;
        }
    }
}
