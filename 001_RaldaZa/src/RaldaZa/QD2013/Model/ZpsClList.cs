using RaldaZa.Framework.Core;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 暂设材料列表
    /// </summary>
    [Serializable]
    public class ZpsClList : ElementList<ZpsClItem>
    {
        /// <summary>
        /// NonSerialized only affects binary serialization, so a deserialized list starts with
        /// false. XmlSerializer still writes this public field.
        /// </summary>
        [NonSerialized]
        public bool Calced = false;// 标记是否计算过

        /// <summary>
        /// Skipped by both binary and XML serialization, so it is null after any load until it is
        /// assigned again.
        /// </summary>
        [NonSerialized, XmlIgnore]
        public ICalcedInfo CalcedInfo;


        private ZpsClListType _listType;


        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="ZpsClList"/> class.
        /// </summary>
        public ZpsClList()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZpsClList"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public ZpsClList(QObject owner)
            : base(owner)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZpsClList"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="listType">材料列表类别</param>
        public ZpsClList(QObject owner, ZpsClListType listType)
            : base(owner)
        {
            _listType = listType;
        }


        #endregion 构造函数



        #region ADO.NET 扩展方法

        /// <summary>
        /// 进行项目添加时的动作
        /// </summary>
        /// <param name="item"></param>
        protected override void OnItemAdded(ZpsClItem item)
        {
            base.OnItemAdded(item);

            bool replace;
            // Both branches compute replace the same way. Only lists other than JjjClList then
            // clear the sort type, and only for replaceable items with no SDDM.
            if (this.ListType == ZpsClListType.JjjClList)
            {
                replace = ZpsClItem.IsReplaceableByDefault(item);
            }
            else
            {
                replace = ZpsClItem.IsReplaceableByDefault(item);

                if (replace)
                {
                    if (string.IsNullOrEmpty(item.SDDM))
                    {
                        item.SortOfCsxm = ZpsClSortType.Unknow;
                    }
                }
            }


            // This is set after base.OnItemAdded runs, so the base handler still sees the item's
            // earlier Replaced value.
            item.Replaced = replace;

        }

        /// <summary>
        /// 综合类型
        /// </summary>
        /// <value></value>
        public ZpsClListType ListType
        {
            get
            {
                return _listType;
            }
            set
            {
                _listType = value;
            }
        }

        #endregion ADO.NET 扩展方法





        #region 业务相关

        /// <summary>
        /// 获取甲供合计
        /// </summary>
        public Double GetJgHj()
        {
            // An empty list sums to 0.
            return this.Sum(x => x.JgfJe);
        }

        /// <summary>
        /// 获取设备合计
        /// </summary>
        public Double GetSbHj()
        {
            return this.Sum(x => x.SbfJe);
        }

        /// <summary>
        /// 获取现场机上人工合计
        /// </summary>
        public Double GetXcHj()
        {
            return this.Sum(x => x.XcjsrgfJe);
        }

        /// <summary>
        /// 获取甲供合计
        /// </summary>
        public Double GetJgHj_SB()
        {
            // Only items whose Lbbm starts with 'S' count. A null or empty Lbbm adds 0, so Lbbm[0]
            // is never read on an empty string.
            return this.Sum(x => !string.IsNullOrEmpty(x.Lbbm) && x.Lbbm[0] == 'S' ? x.JgfJe : 0);
        }

        /// <summary>
        /// 获取甲定合计
        /// </summary>
        public Double GetJdHj_SB()
        {
            // 甲定 is the total minus the owner-supplied part. For example, JeTotal 1000 and JgfJe
            // 300 add 700.
            return this.Sum(x => !string.IsNullOrEmpty(x.Lbbm) && x.Lbbm[0] == 'S' ? x.JeTotal - x.JgfJe : 0);
        }

        #endregion

        /// <summary>
        /// The list of items priced with these materials (a separately priced list); null when none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmList XmList { get; set; }

        /// <summary>
        /// The items of XmList (none without one).
        /// </summary>
        public System.Collections.Generic.List<XmItem> Children
        {
            get { return this.XmList == null ? new System.Collections.Generic.List<XmItem>() : this.XmList.ToList(); }
        }

        private readonly System.Collections.Generic.List<IMemento> _keptStates = new System.Collections.Generic.List<IMemento>();

        /// <summary>
        /// Keeps the rows' states that the mementos hold (ZpsClItem.SaveToMemento), to be put back by
        /// ReplaceReuiredData; the rows stay in the lists that hold them.
        /// </summary>
        public void AddRange(System.Collections.Generic.IEnumerable<IMemento> mementos)
        {
            _keptStates.AddRange(mementos);
        }

        /// <summary>
        /// Puts back the states kept in data (its AddRange) into the rows they were taken from (below
        /// parent; null: wherever they are).
        /// </summary>
        public void ReplaceReuiredData(ZpsClItem parent, ZpsClList data)
        {
            foreach (IMemento state in data._keptStates)
                state.UndoIt();
        }
    }
}
