using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单项目的节点判断、编号与查找规则（XmItem 调用的其余成员）。
    /// </summary>
    public partial class XmItem
    {
        #region 节点类型

        // The node kinds the item's own XmType is matched against.
        private const XmElementType QdNodeType = XmElementType.Qdx;
        private const XmElementType BjNodeType = XmElementType.QdItem;
        private const XmElementType DfxNodeType = XmElementType.Dex;
        private const XmElementType CsllCatalogType = XmElementType.ConstructXm;
        private const XmElementType CslHjNodeType = XmElementType.ConstructHj;
        private const XmElementType GcFbxjNodeType = XmElementType.Fbxj;
        private const XmElementType XmCatalogNodeType = XmElementType.Catalog;

        /// <summary>
        /// 项目所在节点（XmType）是否为所列类型之一
        /// </summary>
        private bool FilterElementOwnerNode(params XmElementType[] nodeTypes)
        {
            return nodeTypes.Contains(XmType);
        }

        /// <summary>
        /// 项目的目录类型（XmType）是否为 catalogType
        /// </summary>
        private bool FilterCatalogType(XmElementType catalogType)
        {
            return XmType == catalogType;
        }

        /// <summary>
        /// 是否说明项目（编号、名称、单位都为空且没有造价方式的行）
        /// </summary>
        public bool IsDesXm()
        {
            return (BH ?? "").Trim() == "" && (MC ?? "").Trim() == "" && (DW ?? "").Trim() == "" && ZJFS == null;
        }

        /// <summary>
        /// 是否范围项目
        /// </summary>
        public bool IsRangeXm()
        {
            return XmType == XmElementType.RangeXm;
        }

        /// <summary>
        /// 是否定额项目
        /// </summary>
        public override bool IsDe()
        {
            return IsDex();
        }

        #endregion

        #region 版本与设置

        /// <summary>
        /// 当前地区（版本）代号，按它区分各地规则
        /// </summary>
        private static string Tssix
        {
            get { return Common.Settings.Tssix; }
        }

        /// <summary>
        /// 是否市场价版本
        /// </summary>
        private static bool IsMarketPriceVersion
        {
            get { return Common.Settings.IsMarketPriceVersion; }
        }

        /// <summary>
        /// 复制费用项目时是否清空费率和合价
        /// </summary>
        private static bool CostIsZero
        {
            get { return Common.Settings.CostIsZero; }
        }

        /// <summary>
        /// 复制分部分项项目时是否清除名称中的数字
        /// </summary>
        private static bool NormalXmHasNumberInMc
        {
            get { return Common.Settings.NormalXmHasNumberInMc; }
        }

        /// <summary>
        /// 复制市场价项目时是否保留定额（换算汇总）
        /// </summary>
        private static bool IsCloneDeHshz
        {
            get { return Common.Settings.IsCloneDeHshz; }
        }

        #endregion

        #region 编号

        /// <summary>
        /// 预编号可用：只有已编出的（非空的）预编号才启动控制
        /// </summary>
        private static bool Iss(string ybh)
        {
            return !string.IsNullOrEmpty(ybh);
        }

        /// <summary>
        /// 编号中最后一个分隔符的位置；没有分隔符时为 -1
        /// </summary>
        public int GetLastSplitCharIndex()
        {
            return (BH ?? "").LastIndexOf(Resources.Strings.PROPERTY_DATA_MATCHOS, StringComparison.Ordinal);
        }

        /// <summary>
        /// 本项目及其下级项目中编号为 bh 的第一个项目；没有时为 null
        /// </summary>
        public XmItem MatchElement(string bh)
        {
            return SelfAndDescendants().FirstOrDefault(x => x.BH == bh);
        }

        /// <summary>
        /// 新增费用的编号：分隔符后的部分接在所属清单项目的编号后；分隔符后为空时返回 ""
        /// </summary>
        private string CalcReferenceQdBh(string newBh)
        {
            string separator = Resources.Strings.PROPERTY_DATA_MATCHOS;
            string tail = newBh.Substring(newBh.LastIndexOf(separator, StringComparison.Ordinal) + separator.Length);
            if (tail == "")
            {
                return "";
            }
            return GetQdBh() + separator + tail;
        }

        /// <summary>
        /// 改编号
        /// </summary>
        private void ChangedBh(string newBh)
        {
            BH = newBh;
        }

        /// <summary>
        /// 所属清单项目的编号（自身或最近的上级清单项目）；都不是清单项目时为自身编号
        /// </summary>
        public string GetQdBh()
        {
            XmItem xm = this;
            while (xm != null && !xm.IsQdx())
            {
                xm = xm.ParentXm;
            }
            return (xm ?? this).BH;
        }

        /// <summary>
        /// 上级项目（小标）列表，从顶层到直接上级
        /// </summary>
        [XmlIgnore]
        public List<XmItem> GCTZ_XiaoBiao_List
        {
            get
            {
                var list = new List<XmItem>();
                for (XmItem xm = ParentXm; xm != null; xm = xm.ParentXm)
                {
                    list.Insert(0, xm);
                }
                return list;
            }
        }

        /// <summary>
        /// 所属的小标（直接上级项目）；没有上级时为自身
        /// </summary>
        public XmItem GetGCTZ_XiaoBiao()
        {
            return GCTZ_XiaoBiao_List.LastOrDefault() ?? this;
        }

        private XmItem _virtualParent;

        /// <summary>
        /// 没有上级项目时代替上级的项目；未设时为自身
        /// </summary>
        [XmlIgnore]
        public XmItem VirtualParent
        {
            get { return _virtualParent ?? this; }
            set { _virtualParent = value; }
        }

        #endregion

        #region 查找

        /// <summary>
        /// 自身及全部下级项目（先序）
        /// </summary>
        private IEnumerable<XmItem> SelfAndDescendants()
        {
            yield return this;
            if (XmItems == null)
            {
                yield break;
            }
            foreach (XmItem child in XmItems.OfType<XmItem>())
            {
                foreach (XmItem xm in child.SelfAndDescendants())
                {
                    yield return xm;
                }
            }
        }

        /// <summary>
        /// 自身、含量及全部下级（先序：项目，其含量，再下级项目）
        /// </summary>
        private IEnumerable<Element> SelfAndDescendantElements()
        {
            yield return this;
            foreach (HLItem hl in HLItems)
            {
                yield return hl;
            }
            if (XmItems == null)
            {
                yield break;
            }
            foreach (XmItem child in XmItems.OfType<XmItem>())
            {
                foreach (Element element in child.SelfAndDescendantElements())
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// 顶层项目所在列表中全部项目、含量（先序）
        /// </summary>
        private List<Element> TreeElements()
        {
            XmItem top = GetTopXm();
            IEnumerable<XmItem> roots = top.OwnerAsElementList() == null
                ? new[] { top }
                : top.OwnerAsElementList().OfType<XmItem>();
            return roots.SelectMany(x => x.SelfAndDescendantElements()).ToList();
        }

        /// <summary>
        /// 先序中本项目之后第一个满足条件的元素；没有时为 null
        /// </summary>
        public Element FindNext(Predicate<Element> match)
        {
            List<Element> elements = TreeElements();
            int index = elements.IndexOf(this);
            return elements.Skip(index + 1).FirstOrDefault(x => match(x));
        }

        /// <summary>
        /// 先序中本项目之后第一个满足 match 的元素（只看满足 scope 的）；into 为真表示已进入本项目的下级
        /// </summary>
        public Element NextElement(Func<bool, Element, bool> match, Predicate<Element> scope)
        {
            List<Element> own = SelfAndDescendantElements().ToList();
            List<Element> elements = TreeElements();
            int index = elements.IndexOf(this);
            foreach (Element x in elements.Skip(index + 1))
            {
                if (scope(x) && match(own.Contains(x), x))
                {
                    return x;
                }
            }
            return null;
        }

        /// <summary>
        /// 本项目所在列表及其各项目下级中第一个满足条件的项目（不含自身）
        /// </summary>
        private XmItem FindStoreBrother(Predicate<XmItem> match)
        {
            IElementList list = OwnerAsElementList();
            if (list == null)
            {
                return null;
            }
            return list.OfType<XmItem>().SelectMany(x => x.SelfAndDescendants())
                .FirstOrDefault(x => x != this && match(x));
        }

        /// <summary>
        /// 跨层级（透明上级）在项目树中前后查找
        /// </summary>
        [XmlIgnore]
        private TransParentWalker transParent
        {
            get { return new TransParentWalker(TreeElements().OfType<XmItem>().ToList()); }
        }

        /// <summary>
        /// 在顶层列表的全部项目（先序）中按顺序前后查找
        /// </summary>
        private class TransParentWalker
        {
            private readonly List<XmItem> _items;

            public TransParentWalker(List<XmItem> items)
            {
                _items = items;
            }

            /// <summary>
            /// from 之后第一个满足 match 的项目（只看满足 scope 的）
            /// </summary>
            public Element NextElement(XmItem from, Func<XmItem, bool> match, Func<XmItem, bool> scope)
            {
                int index = _items.IndexOf(from);
                return _items.Skip(index + 1).Where(scope).FirstOrDefault(match);
            }

            /// <summary>
            /// from 之前最近的满足 match 的项目（只看满足 scope 的）
            /// </summary>
            public Element PreElement(XmItem from, Func<XmItem, bool> match, Func<XmItem, bool> scope)
            {
                int index = _items.IndexOf(from);
                if (index < 0)
                {
                    return null;
                }
                return _items.Take(index).Where(scope).LastOrDefault(match);
            }
        }

        #endregion

        #region 计价

        private FyTable _zhdjXall;

        /// <summary>
        /// 综合单价（全部）费用表：综合单价取费的来源；未设时为综合单价费用表（ZhdjFy）
        /// </summary>
        [XmlIgnore]
        public FyTable ZHDJ_XALL
        {
            get { return _zhdjXall ?? ZhdjFy; }
            set { _zhdjXall = value; }
        }

        /// <summary>
        /// 设备的预算价：投标设备单价之和
        /// </summary>
        [XmlIgnore]
        public double ZC_SB_DJ
        {
            get { return SbItems().Sum(p => p.GetDJ(DEnum.DeConstType.Custom)); }
        }

        /// <summary>
        /// 合计数量（含换算系数）
        /// </summary>
        public double GetHjSl(DEnum.DeConstType type)
        {
            return GetSl();
        }

        /// <summary>
        /// 设自定义单价
        /// </summary>
        private void SetCustomDj(double dj)
        {
            DJ = dj;
        }

        /// <summary>
        /// 标记本项目需要重新计算
        /// </summary>
        private void ChangeCalc()
        {
            if (FyTable != null)
            {
                FyTable.SetNotCalced();
            }
        }

        /// <summary>
        /// 设为暂估价时处理一个项目：其含量标为暂估价
        /// </summary>
        private static void SetBjfHanderXm(XmItem xm)
        {
            foreach (HLItem hlitem in xm.HLItems)
            {
                hlitem.DeType = DeType.Bjf;
                hlitem.UeType = UeType.Bjf;
            }
        }

        /// <summary>
        /// 自定义人材机（lb 类别）的含量模板
        /// </summary>
        private static HLItem HLItem_Lb_Zxd(string lb)
        {
            return new HLItem { SpecialHljslb = lb };
        }

        #endregion

        private static partial class Common
        {
            /// <summary>
            /// 清单计算的设置（地区代号、版本开关、默认定额号）
            /// </summary>
            public static class Settings
            {
                public static string Tssix { get; set; } = "";
                public static string DefaultDeh { get; set; } = "";
                public static bool IsMarketPriceVersion { get; set; }
                public static bool CostIsZero { get; set; }
                public static bool NormalXmHasNumberInMc { get; set; }
                public static bool IsCloneDeHshz { get; set; }
                /// <summary>
                /// 审核系统版本号
                /// </summary>
                public static int ShenHeVersion { get; set; }
            }

            /// <summary>
            /// 审核系统版本是否不低于 version
            /// </summary>
            public static bool ShenHeVersionCompareHigerOrEqual(int version)
            {
                return Settings.ShenHeVersion >= version;
            }

            /// <summary>
            /// 当前保存文档的设置
            /// </summary>
            public static class SaveDoc
            {
                /// <summary>
                /// 是否安徽版本
                /// </summary>
                public static bool AnHuiVersion { get; set; }

                /// <summary>
                /// 措施项目计算用的范围费用表
                /// </summary>
                public static FyTable SaveDocRangeFyTab { get; set; }

                /// <summary>
                /// 第二张费用表（清单综合单价费用）；被删掉时为 null
                /// </summary>
                public static FyShell SaveDocElement_Name_Std_467_SynUnitPriceFees { get; set; }
            }

            /// <summary>
            /// 能参与计算的计算基础（由费用代号、数字和运算符组成）
            /// </summary>
            public static readonly System.Text.RegularExpressions.Regex CanCalcRegex =
                new System.Text.RegularExpressions.Regex(@"^[\w\.\+\-\*/\(\)\s\$%]*$");

            /// <summary>
            /// 各项目费用项的计算值缓存
            /// </summary>
            public static readonly FyItemCostCache FyItemCostCache = new FyItemCostCache();

            /// <summary>
            /// 定额取费表缓存，按取费号
            /// </summary>
            public static readonly Dictionary<string, FyTable> DeFyCache = new Dictionary<string, FyTable>();

            /// <summary>
            /// 预制费造价方式缓存
            /// </summary>
            public static readonly Dictionary<XmItem, XmZjfsInfo> YzfZjfsCache = new Dictionary<XmItem, XmZjfsInfo>();
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    // Members the model's helpers read (QdBmHelper, DeHsBmHelper, XmList, DePubHsLog).
    public partial class XmItem
    {
        /// <summary>补充标记 (part of the key GcCatalogSetting.LstIgnoreGlbm skips: BC-GLBM)</summary>
        public string BC { get; set; }

        /// <summary>关联编码</summary>
        public string GLBM { get; set; }

        /// <summary>Items marked so are left out when numbers are given (QdBmHelper.GenNewBm/GenFirstBm).</summary>
        public bool SfDbz { get; set; }

        private List<DurItem> _durItems = new List<DurItem>();

        /// <summary>The item's codes (DUR_BM, DUR_MXBM).</summary>
        public List<DurItem> DurItems
        {
            get { return _durItems ?? (_durItems = new List<DurItem>()); }
        }

        /// <summary>The codes that hold a DUR_BM.</summary>
        public List<DurItem> GcDurItems
        {
            get { return DurItems.FindAll(p => !string.IsNullOrEmpty(p.DUR_BM)); }
        }

        /// <summary>Every item below this one, each child before its own children.</summary>
        public List<XmItem> AllChilds
        {
            get
            {
                List<XmItem> list = new List<XmItem>();
                if (Childs != null)
                {
                    foreach (XmItem child in Childs.OfType<XmItem>())
                    {
                        list.Add(child);
                        list.AddRange(child.AllChilds);
                    }
                }
                return list;
            }
        }

        /// <summary>补充子目: the items below this one that carry a BC mark.</summary>
        public List<XmItem> FhsmAllChilds
        {
            get { return AllChilds.FindAll(p => !string.IsNullOrEmpty(p.BC)); }
        }

        /// <summary>标记子目: the items below this one related to another code (GLBM).</summary>
        public List<XmItem> BzGclChilds
        {
            get { return AllChilds.FindAll(p => !string.IsNullOrEmpty(p.GLBM)); }
        }

        /// <summary>The item a conversion item was made from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem ShiftXm { get; set; }

        /// <summary>序号 among the items of one BM.</summary>
        public int XH { get; set; }

        /// <summary>核算标识 among the items of one BM.</summary>
        public int HSIdent { get; set; }

        /// <summary>施工项: a list holding one takes no other item (XmList.CanAdd).</summary>
        public bool IsSgItem { get; set; }

        /// <summary>The item's quota lines (HLItems).</summary>
        public HLList hlList
        {
            get { return HLItems; }
        }

        /// <summary>Tells the listeners that the item's properties changed (an empty name: all of them).</summary>
        public void ExecuteProperyChange()
        {
            OnPropertyChanged(string.Empty);
        }

        /// <summary>Gives the item the cost method of the name, keeping its amount expression.</summary>
        public void UpdateZjfs(string name)
        {
            ZJFS = new XmZjfsInfo { 名称 = name, JE = ZJFS == null ? null : ZJFS.JE };
            ZjfsChanged = true;
        }

        // IAnalzeElement's analysis values (AnalzeElementValues): not an indicator, no divisions;
        // amount GetJe, quantity GetHjYl, feature factor TZXS.
        bool IAnalzeElement.Iszb { get { return false; } }
        bool IAnalzeElement.Fbcc { get { return false; } }
        List<FbfxEl> IAnalzeElement.fbfxElss { get { return AnalzeElementValues.FbfxEls(this); } }
        FyhzZbItem IAnalzeElement.GcFyhzZbItem { get { return AnalzeElementValues.ZbItem(this); } }
        double IAnalzeElement.JeForzb() { return GetJe(); }
        double IAnalzeElement.JeForzj() { return GetJe(); }
        double IAnalzeElement.SlForzb() { return GetHjYl(); }
        double IAnalzeElement.SlForzj() { return GetHjYl(); }
        double IAnalzeElement.ZBMJ() { return TZXS; }
        double IAnalzeElement.ZBMJZB() { return TZXS; }
        double IAnalzeElement.GetTotalValueAsFloat(Analyze.FeeProKey key, float baseValue, string name) { return AnalzeElementValues.TotalValue(this, baseValue, name); }
        string IAnalzeElement.ElementXmGuid { get { return Guid; } }
        string IAnalzeElement.Group { get { return GetAnalzeElementType().ToString(); } }
        /// <summary>
        /// 存入自定义定额库时的编号（项目标识 + 上级 + "-" + 排序号，见 RationNavigationManager.InsertRations）
        /// </summary>
        public string GCLB_ID { get; set; }

        /// <summary>
        /// 存入自定义定额库时所属项目的标识
        /// </summary>
        public string PropertyId { get; set; }

        public string RationUnit { get; set; }

        public string RationType { get; set; }
    }

    /// <summary>
    /// One code of an item (XmItem.DurItems): DUR_BM, the code, and DUR_MXBM, the detail code.
    /// </summary>
    [Serializable]
    public class DurItem : System.ComponentModel.INotifyPropertyChanged
    {
        public string DUR_BM { get; set; }
        public string DUR_MXBM { get; set; }

        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>Tells the listeners that the property of the name changed.</summary>
        public void PropChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
