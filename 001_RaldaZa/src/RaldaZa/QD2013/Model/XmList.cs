using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单类型
    /// </summary>
    [Serializable]
    public class XmList : ElementList<XmItem>, ISetCalcState
    {
        [NonSerialized]
        public bool Calced;

        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        public ICalcedInfo CalcedInfo;

        public XmList()
        { }

        public XmList(QObject owner)
            : base(owner)
        {
        }

        public XmList(QObject owner, XmElementType xmType, XmListType xmListType)
            : base(owner)
        {
            this.XmType = xmType;
            this.XmListType = xmListType;
        }

        /// <summary>
        /// Sets the flag first, builds CalcedInfo only for a calculated state and drops it
        /// otherwise, raises the change event, then pushes the same state to every child item.
        /// </summary>
        public virtual void InternalSetCalcState(bool calced)
        {
            Calced = calced;
            if (Calced)
                CalcedInfo = new XmListCalcedInfo(this);
            else
                CalcedInfo = null;
            OnCalcStateChanged(Calced);
            ForEach(p => p.InternalSetCalcState(calced));
        }

        /// <summary>
        /// Raised after the list's calc state was set (InternalSetCalcState), with the new state.
        /// </summary>
        [field: NonSerialized]
        public event Action<bool> CalcStateChanged;

        protected virtual void OnCalcStateChanged(bool calced)
        {
            var handler = CalcStateChanged;
            if (handler != null)
                handler(calced);
        }

        /// <summary>
        /// Adds the item as Add does; unless keepIndex, the item's input order (Index) becomes its
        /// place in the list.
        /// </summary>
        public void Add(XmItem item, bool keepIndex)
        {
            Add(item);
            if (!keepIndex)
                item.Index = Count - 1;
        }

        public virtual void SetCalcState(bool calced)
        {
            InternalSetCalcState(calced);
        }

        public override EnumerableType GetEnumerableType()
        {
            return EnumerableType.清单;
        }

        XmElementType xmElementType;

        public XmElementType XmType
        {
            get { return xmElementType; }
            set { xmElementType = value; }
        }

        XmListType listType;

        /// <summary>
        /// 清单类型
        /// </summary>
        public XmListType XmListType
        {
            get { return listType; }
            set { listType = value; }
        }

        /// <summary>
        /// An item takes the list's XmType when added and goes back to None when removed, so its
        /// type always follows the list it is in.
        /// </summary>
        protected override void OnItemAdded(XmItem item)
        {
            base.OnItemAdded(item);
            item.XmType = XmType;
        }

        protected override void OnBeforeItemRemoved(XmItem item)
        {
            base.OnBeforeItemRemoved(item);
            item.XmType = XmElementType.None;
        }

        /// <summary>
        /// Yields every non-null item in list order.
        /// </summary>
        public IEnumerable<XmItem> GetDeItems()
        {
            foreach (XmItem item in this)
            {
                XmItem xmItem = item as XmItem;
                if (xmItem == null)
                    continue;
                yield return xmItem;
            }
            yield break;
        }

        /// <summary>
        /// 获取清单项目合计金额
        /// </summary>
        /// <returns></returns>
        public double SumSqJe()
        {
            // An empty list totals 0.
            return this.Sum(element => element.SqJe);
        }

        /// <summary>
        /// 是否能添加
        /// </summary>
        /// <param name="xmType"></param>
        /// <returns></returns>
        public bool CanAdd(XmElementType xmType)
        {
            // True only when the type matches and no existing item IsSgItem; an empty list of the
            // same type accepts.
            if (XmType != xmType)
                return false;
            if (this.Any(item => item.IsSgItem))
                return false;
            return true;
        }

        public void SortByBh()
        {
            // Sorts a copy because Clear empties the list itself; items are then re-added in
            // sorted order.
            List<XmItem> list = this.ToList();
            list.Sort(CompareBh);
            Clear();
            list.ForEach(p => Add(p, true));
        }

        private int CompareBh(XmItem xmItem1, XmItem xmItem2)
        {
            // Ordinal comparison, so "10" sorts before "9" and a null Bh sorts first. List.Sort is
            // not stable, so items with equal Bh may swap.
            return string.Compare(xmItem1.BH, xmItem2.BH, StringComparison.Ordinal);
        }

        public void SortByInput()
        {
            List<XmItem> list = this.ToList();
            list.ForEach(p => p.ExecuteProperyChange());
            list.Sort(CompareInput);
            Clear();
            list.ForEach(p => Add(p, true));
        }

        private int CompareInput(XmItem xmItem1, XmItem xmItem2)
        {
            return xmItem1.Index.CompareTo(xmItem2.Index);
        }

        public void UpdateZjfs(string name)
        {
            ForEach(p => p.UpdateZjfs(name));
        }

        // Plain values the callers read and write; each keeps the value last set.
        public XmListType Type { get; set; }

        /// <summary>
        /// The element the list belongs to (its catalog or item).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Element Parent
        {
            get { return GetOwner() as Element; }
        }

        /// <summary>
        /// The kind of the list, as the list-type filters compare it.
        /// </summary>
        public XmListType KindEnum
        {
            get { return this.XmListType; }
        }

        /// <summary>
        /// True when the list kind shares a flag with the asked type (XmListType is a flag set).
        /// </summary>
        public static bool CheckListGjType(XmListType listType, XmListType kind)
        {
            return (listType & kind) != 0;
        }

        private HLList _hlItems;

        /// <summary>
        /// The list's own material lines; created empty on first read.
        /// </summary>
        public HLList HLItems
        {
            get
            {
                if (_hlItems == null)
                    _hlItems = new HLList();
                return _hlItems;
            }
            set { _hlItems = value; }
        }

        /// <summary>
        /// Runs the action on this list. The lists of its items' child items are not handed on: the
        /// walks over a catalog's lists (GcCatalog.ForEachXmLists) reach those items through their
        /// parents (ForEachElements), and handing their lists as well counted them twice.
        /// </summary>
        public void ForEachAll(Action<XmList> action)
        {
            action(this);
        }

        /// <summary>
        /// Hands the stores of every item of the list to the action (see XmItem.ForEachStoreInfo).
        /// </summary>
        public void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            ForEach(item => item.ForEachStoreInfo(action, type));
        }

        /// <summary>
        /// A new list with the catalog's items of the given list type (top-level items only), the catalog its
        /// Parent. The items are listed without the add hooks, so they keep their owner and XmType.
        /// </summary>
        public static XmList GetXmList(GcCatalog catalog, XmListType type)
        {
            XmList result = new XmList(catalog);
            catalog.ForEachXmItems(item => result.Items.Add(item), type, false);
            return result;
        }

        /// <summary>
        /// A new list with all the catalog's items; with isChildXms the items' child items too.
        /// The items keep their owner and XmType, as above.
        /// </summary>
        public static XmList GetXmList(GcCatalog catalog, bool isChildXms)
        {
            XmList result = new XmList();
            catalog.ForEachXmItems(item => result.Items.Add(item), isChildXms);
            return result;
        }

        /// <summary>
        /// Gives the list's row named caption the amount value (HJ); a row of that name is added
        /// when the list has none.
        /// </summary>
        public void SetLockedRateCostValue(Document document, string caption, double value)
        {
            XmItem row = this.FirstOrDefault(p => p.MC == caption);
            if (row == null)
            {
                row = new XmItem();
                row.MC = caption;
                this.Add(row);
            }
            row.HJ = value;
        }

        /// <summary>
        /// Marks the list and its rows calculated once its amounts were worked out.
        /// </summary>
        public void AfterHlCalc(Document document)
        {
            this.SetCalcState(true);
        }

        /// <summary>
        /// 第三方检测费率 (percent) of the list's items; null when none is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double? Dsf_Jfq_Fl { get; set; }

        /// <summary>
        /// The values the calculation gathered for the list's materials and for its labour; null until calculated.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.PrjCalc.CalcedInfo ClCalcInfo { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.PrjCalc.CalcedInfo RgCalcInfo { get; set; }

        /// <summary>
        /// The separately priced material lists of the list (单列); this model keeps none.
        /// </summary>
        public List<ZpsClList> DlPdZjcsZcClList
        {
            get { return new List<ZpsClList>(); }
        }

        /// <summary>
        /// The quantity of a separately priced list (the sum of its items'), and its totals by list kind.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double WjllSl { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<XmListType, double> SrInfos { get; set; }

        /// <summary>
        /// Sets the total of the list kind (name: the part it belongs to, e.g. 方案).
        /// </summary>
        public void SetSrInfo(string name, XmListType type, double value)
        {
            if (this.SrInfos == null)
            {
                this.SrInfos = new Dictionary<XmListType, double>();
            }
            this.SrInfos[type] = value;
        }

        /// <summary>
        /// A list needs no fees worked out when it holds no item that is not deleted (nothing to cost), whatever the
        /// ration-publication log says.
        /// </summary>
        public bool NeedsNotCaclAnyFys(RaldaZa.QD2013.PrjCalc.DePubHsLog depubHsLog)
        {
            return !this.Any(p => p != null && !p.Deleted);
        }

        /// <summary>
        /// Adds the labour, machine and material amounts of the list's separately priced loaded-total lists (单列载入总价)
        /// to info (RGF, JXF, CLF).
        /// </summary>
        public void TotalDlPdZjcsZcClZcRgJxFy(RaldaZa.QD2013.PrjCalc.CalcedInfo info)
        {
            this.DlPdZjcsZcClList.ForEach(sr => sr.Children.ForEach(xm => AddRgJxClFy(info, xm)));
        }

        /// <summary>
        /// As TotalDlPdZjcsZcClZcRgJxFy for the separately priced composed lists (单列组价).
        /// </summary>
        public void TatalDlPdZjcsZcClZcRgJxFy(RaldaZa.QD2013.PrjCalc.CalcedInfo info)
        {
            this.DlPdZjcsZcClList.ForEach(sr => sr.Children.ForEach(xm => AddRgJxClFy(info, xm)));
        }

        private static void AddRgJxClFy(RaldaZa.QD2013.PrjCalc.CalcedInfo info, XmItem xm)
        {
            if (info == null || xm == null || xm.Deleted)
            {
                return;
            }
            foreach (HLItem hl in xm.HLItems)
            {
                if (!hl.Deleted)
                {
                    info.AddValue(hl.LB == "人工" ? "RGF" : hl.LB == "机械" ? "JXF" : "CLF", hl.SL * hl.DJ * xm.SL);
                }
            }
        }

        /// <summary>
        /// 列表中的项目
        /// </summary>
        public XmItem[] XmItems
        {
            get { return this.ToArray(); }
        }

        /// <summary>
        /// 列表中最上一级的项目（汇总项）
        /// </summary>
        public XmItem[] UnlevelXmItems
        {
            get { return this.Where(p => p.Level == 0).ToArray(); }
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        public void DeleteRow(XmItem xm)
        {
            Remove(xm);
        }

        /// <summary>
        /// 按装材（主材、设备）的价格更新项目：每个项目重算金额（两个参数为空时为全部）
        /// </summary>
        public void UpDataXmByZcks(object zcks, object bks)
        {
            foreach (XmItem xm in this.ToList())
                xm.UpdateJe();
        }
        /// <summary>
        /// 表的各项，作为一组
        /// </summary>
        public List<XmItem[]> AllArrays
        {
            get { return new List<XmItem[]> { this.ToArray() }; }
        }

        /// <summary>
        /// 撤销记录：表中现在的各项及其次序
        /// </summary>
        public IMemento CreateMemento()
        {
            return new XmListMemento(this);
        }

        /// <summary>
        /// 把 items 从 index 起放进表（index 超出表时放在最后）
        /// </summary>
        public void TryInsertRange(int index, IEnumerable<XmItem> items)
        {
            int at = Math.Max(0, Math.Min(index, this.Count));
            foreach (XmItem item in items.ToList())
                this.Insert(at++, item);
        }

        /// <summary>
        /// 套定额: the position of the first item the predicate holds for (-1: none).
        /// </summary>
        public int IndexOf(System.Func<XmItem, bool> predicate)
        {
            XmItem[] items = XmItems;
            for (int i = 0; i < items.Length; i++)
                if (predicate(items[i]))
                    return i;
            return -1;
        }

        /// <summary>
        /// Puts each item's child items at the level under it (their number taken from it).
        /// </summary>
        public void Levelup()
        {
            foreach (XmItem item in XmItems)
                foreach (XmItem child in item.XmItems)
                    child.Xh = item.Xh;
        }

        /// <summary>
        /// The summary items: the items at the top level.
        /// </summary>
        public IEnumerable<XmItem> GetHzxms()
        {
            return XmItems.Where(p => p.Level == 0);
        }

        /// <summary>
        /// Works every item's amounts out again; the result puts the columns back on the page.
        /// </summary>
        public XmListCalced CalcAllGoz()
        {
            foreach (XmItem item in XmItems)
                item.UpdateJe();
            return new XmListCalced(this);
        }

        [NonSerialized]
        private List<Tuple<string, int, string>> _shFilters;

        /// <summary>
        /// 筛选清单的条件（所按项目的编号、位置与特征 名称:描述;...）；没有时不筛选。不存入文件
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Tuple<string, int, string>> ShFilters
        {
            get { return _shFilters ?? (_shFilters = new List<Tuple<string, int, string>>()); }
        }

        /// <summary>
        /// 加一个筛选清单的条件：按编号 bh、位置 sort 的项目的特征 shjs
        /// </summary>
        public void AddSh(string bh, int sort, string shjs)
        {
            ShFilters.Add(Tuple.Create(bh, sort, shjs));
        }

        /// <summary>
        /// 清单页是否显示项目：没有筛选条件时都显示；否则项目的特征须含每个条件的各条特征
        /// </summary>
        public bool IsShownBySh(XmItem item)
        {
            if (_shFilters == null || _shFilters.Count == 0)
                return true;
            string[] own = item.getMbFS().Split(';');
            return _shFilters.All(filter => filter.Item3.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).All(own.Contains));
        }

        /// <summary>
        /// The items ticked to be taken (QZGCL), those below the items too when isRecursion (the items
        /// stay in their lists).
        /// </summary>
        public XmItemSelection GetQZGCL(bool isRecursion)
        {
            XmItemSelection list = new XmItemSelection();
            Action<XmList> add = null;
            add = items =>
            {
                foreach (XmItem item in items)
                {
                    if (item.QZGCL)
                        list.Add(item);
                    if (isRecursion && item.XmItems != null)
                        add(item.XmItems);
                }
            };
            add(this);
            return list;
        }

        [NonSerialized]
        private List<CheckedElement> _checkedList;

        /// <summary>
        /// 列表的项目，作可勾选的复制项（复制项目窗体）；项目有增减时重建。不存入文件
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<CheckedElement> List
        {
            get
            {
                List<XmItem> items = this.Where(item => item != null).ToList();
                if (_checkedList == null || !_checkedList.Select(element => element.Item).SequenceEqual(items))
                    _checkedList = items.Select(item => new CheckedElement(item)).ToList();
                return _checkedList;
            }
        }

        [NonSerialized]
        private string _id;

        /// <summary>
        /// 列表的标识：其所属元素的标识（没有所属时为列表自身的）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ID
        {
            get
            {
                XmItem owner = this.GetOwner() as XmItem;
                return owner != null ? owner.ID : (_id ?? (_id = Guid.NewGuid().ToString()));
            }
        }

        /// <summary>
        /// 列表的一份新表（经 buffer 复制）：同样的项目
        /// </summary>
        public XmList NewXmlList(RaldaZa.QD2013.BillQuantity.MemoryStreamExt buffer)
        {
            XmList copy = new XmList(null, this.XmType, this.XmListType);
            foreach (XmItem item in this.Where(item => item != null))
                copy.Add(item);
            return copy;
        }
    }

    /// <summary>
    /// 工程项目序号比较器
    /// </summary>
    public class XmComparer : IComparer<XmItem>
    {

        public XmComparer() { }

        public XmComparer(bool isAsc, string key)
        {
            IsAsc = isAsc;
            SortKey = key;
        }

        private bool IsAsc { get; set; }

        private string SortKey { get; set; }

        /// <summary>
        /// Text rows and rows with neither key compare by Index. A row lacking the key goes after
        /// one that has it, in both directions. Keys compare culture-sensitively, unlike CompareBh.
        /// </summary>
        public int Compare(XmItem x, XmItem y)
        {
            if (x.IsText || y.IsText)
                return x.Index.CompareTo(y.Index);

            string s1 = x.GetManualProperty(SortKey);
            string s2 = y.GetManualProperty(SortKey);
            if (s1 == null && s2 == null)
                return x.Index.CompareTo(y.Index);
            if (s1 == null)
                return 1;
            if (s2 == null)
                return -1;
            if (IsAsc)
                return s1.CompareTo(s2);
            else
                return s2.CompareTo(s1);

        }

    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Items picked from lists (they stay in the lists that hold them).
    /// </summary>
    public class XmItemSelection : List<XmItem>
    {
        /// <summary>
        /// The lines of the items, those of the items below them too when isChildHls.
        /// </summary>
        public List<HLItem> GetHLItems(bool isChildHls)
        {
            List<HLItem> lines = new List<HLItem>();
            foreach (XmItem item in this)
                AddLines(lines, item, isChildHls);
            return lines;
        }

        private static void AddLines(List<HLItem> lines, XmItem item, bool isChildHls)
        {
            lines.AddRange(item.HLItems.Cast<HLItem>());
            if (isChildHls && item.XmItems != null)
                foreach (XmItem child in item.XmItems)
                    AddLines(lines, child, true);
        }
    }
}
