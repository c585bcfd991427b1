using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Fee table for one template (MBID). It holds the fee items and recalculates totals around a
    /// calculation pass.
    /// </summary>
    [Serializable]
    public class FyTable : ValuationElement, IElementEnumerable, IMbElement
    {
        #region Fields
        /// <summary>
        /// Excluded from binary serialization, so a deserialized table starts with Calced false.
        /// </summary>
        [NonSerialized]
        public bool Calced;
        private double m_sqje;

        #endregion

        #region ctor 
        public FyTable()
        {

        }
        public FyTable(object owner)
        {
        }
        #endregion

        #region Propertys
        /// <summary>
        /// 实取总价
        /// </summary>
        [XmlIgnore]
        public double SQJE
        {
            // SQJE is excluded from XML serialization, so it is not restored from XML.
            get => m_sqje;
            set => m_sqje = value;
        }
        public string Ver { get; set; }
        public string MBID { get; set; }
        public string ZMbId { get; set; }
        public string MBMC { get; set; }
        public string FeeType { get; set; }

        private FyList _fyItems;

        /// <summary>
        /// The table's rows; an empty list of the table on first read when none was set. A list set here (as the
        /// reader sets it) is owned by this table, so its rows reach the table and its owner.
        /// </summary>
        public FyList FyItems
        {
            get { return _fyItems ?? (_fyItems = new FyList(this)); }
            set
            {
                _fyItems = value;
                if (value != null)
                    value.SetOwner(this);
            }
        }
        public FyTableType FyType { get; set; }

        public bool IsForceKeepAqwmsgf
        {
            get; set;
        }


        public void SetIsForceKeepAqwmsgf(bool b)
        {
            IsForceKeepAqwmsgf = b;
        }
        #endregion

        /// <summary>
        /// Under a Jg or Fx parent, the fee items' total is added to the base amount and rounded.
        /// Under any other parent, JE stays as the base set it. Parent and FyItems must be
        /// non-null here.
        /// </summary>
        public override void UpdateJe()
        {
            base.UpdateJe();
            if (Parent.ElementType == ElementType.Jg ||
                Parent.ElementType == ElementType.Fx)
            {
                JE = RaldaZa.Framework.Extension.CnMath.Round(JE + FyItems.Je);
            }
        }
        /// <summary>
        /// Empty means the placeholder template whose first item is named 暂时不计. FyItems must hold
        /// at least one item, since First is used.
        /// </summary>
        public bool IsEmpty()
        {
            return MBID == "A1-PC-0-0-0-0" && FyItems.First().Name == "暂时不计";
        }

        public override IElementList GetChildElementList(bool isNew = false)
        {
            return FyItems;
        }

        public IEnumerator GetEnumerator()
        {
            return FyItems.GetEnumerator();
        }

        public override EnumerableType GetEType()
        {
            return EnumerableType.FyTable;
        }

        public FyItem Add()
        {
            return FyItems.Add();
        }

        /// <summary>
        /// A null file throws ArgumentNullException. The view element does the load, and true is
        /// returned whenever no exception occurs.
        /// </summary>
        public bool ReadFormXml(string file)
        {
            if (file == null) {
                throw new ArgumentNullException();
            }
            GetViewElement().GetFy(file);
            return true;
        }

        /// <summary>
        /// The ZJCSHJ item is never merged. An item whose Bl already exists takes only the incoming
        /// Expr and is recalculated, and its other fields stay. Unmatched items are cloned into a
        /// new FyItem appended to this table.
        /// </summary>
        public void Merge(FyList other)
        {
            Action<FyList> act = listA => {
                listA.ForEach(item => {
                    // Changes the incoming item itself, and runs before the ZJCSHJ check, so every
                    // source item is marked.
                    item.SetUserExpr(true);
                    if (item.BL == "ZJCSHJ")
                    {
                        return;
                    }
                    var search = this.FyItems.FindByBl(item.BL);
                    if (search != null)
                    {
                        search.Expr = item.Expr;
                        search.UpdateJe();
                    }
                    else
                    {
                        var fyItem = new FyItem(this);
                        fyItem.ReadFromString(item.WriteToString());
                        FyItems.Add(fyItem);
                    }
                });
            };

            act(other);
        }

        public void Merge(FyTable other)
        {
            // A null table is ignored.
            if (other == null) return;
            Merge(other.FyItems);
        }

        public void ResetFl(IQfParam param = null, bool isCustomFlModify = false)
        {
            ResetFl(Catalog.GetFlTable(), param, isCustomFlModify);
        }

        public void ResetFl(FlTable flTable, IQfParam param = null, bool isCustomFlModify = false)
        {
            FyItems.ResetFl(flTable, param, isCustomFlModify);
        }

        public void Clear()
        {
            FyItems.Clear();
        }

        public FyItem FindZjxByBl(string bl)
        {
            return FindZjxByBlorJss(bl, false);
        }

        /// <summary>
        /// A Bl match takes precedence over a Jss match. Jss is searched only when considerChild is
        /// set.
        /// </summary>
        public FyItem FindZjxByBlorJss(string bl, bool considerChild = false)
        {
            Predicate<FyItem> matchBlFunc = p => p.BL == bl;
            Predicate<FyItem> matchJssFunc = null;
            if (considerChild)
            {
                matchJssFunc = p => p.JSS == bl;
            }

            var item1 = FyItems.Find(matchBlFunc);
            var item2 = matchJssFunc != null ? FyItems.Find(matchJssFunc) : null;
            return item1 ?? item2;
        }

        /// <summary>
        /// Must run before a calculation pass. It clears CA and Jcc store info, then clears Tz on
        /// each top-level item. Last, it pushes the project's Zjf and Tjgzjf rates into each item's
        /// store info through ForEachFyItems with its default isLoop true.
        /// </summary>
        public void BeforeCalc()
        {
            var gczjf = GetViewElement().ValuationGc.CalcParams.GetZjf();
            var tjgzjf = GetViewElement().ValuationGc.CalcParams.GetTjgzjf();
            ForEachStoreInfo(item =>
            {
                ((ClValueStore)item).WipeOff();
            }, StoreElementType.CA);
            ForEachStoreInfo(item =>
            {
                ((ClValueStore)item).WipeOff();
            }, StoreElementType.Jcc);
            FyItems.ForEach(item =>
            {
                item.ClearTz();
            });
            ForEachFyItems(item => {
                item.StoreInfo.SetCalcZjflv(gczjf, tjgzjf);
            });
        }

        /// <summary>
        /// Counterpart of BeforeCalc; evaluates the fee items after the pass.
        /// </summary>
        public void AfterCalc()
        {
            FyItems.Evaluation();
        }

        /// <summary>
        /// Walks the fee tree recursively. Each item whose Bl is a key in the dictionary takes that
        /// FlItem's Id as ZFl and is flagged custom. Items without a match keep their rate.
        /// </summary>
        public void FixedCustomFl20180101(System.Collections.Generic.Dictionary<string, FlItem> dictionary)
        {
            fun(FyItems);

            void fun(FyList p)
            {
                foreach (var fy in p)
                {
                    if (dictionary.TryGetValue(fy.BL, out var flItem))
                    {
                        fy.ZFl = flItem.Id;
                        fy.IsCustomFl = true;
                    }
                    if (fy.FyItems != null)
                    {
                        fun(fy.FyItems);
                    }
                }

            }
        }

        public override void ForEachStoreInfo(Action<IBaseStoreInfo> action, StoreElementType type)
        {
            FyItems.ForEach(item =>
            {
                item.ForEachStoreInfo(action, type);
            });
        }

        public void ForEachFyItems(Action<FyItem> fyAction, bool isLoop = true)
        {
            FyItems.ForEach(item =>
            {
                item.ForEachFyItems(fyAction, isLoop);
            });
        }

        /// <summary>
        /// 保存措施主信息
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IMemento> CreateFyItemsMemento()
        {

            // The memento keeps ZMbId plus a trimmed copy of each top-level item: version, Bl,
            // expression, name, rate, type and SflIdx. No other fields and no nested items are
            // captured.
            var result = new[]{
                base.CreateFieldMemento(FieldNames.ZMbId, FieldNames.ZMbId, ZMbId),
            };
            return result.Concat(FyItems.Select(item=> {
                var newitem = new FyItem(this);
                newitem.Ver = item.Ver;
                newitem.BL = item.BL;
                newitem.Expr = item.Expr;
                newitem.Name = item.Name;

                // A null ZFl leaves the new item's own default in place.
                if (item.ZFl != null)
                {
                    newitem.ZFl = item.ZFl;
                }
                newitem.Type = item.Type;
                newitem.SflIdx = item.SflIdx;
                var id = newitem.Id;
                return base.CreateObjectMemento(id, "Item", newitem);
            })).ToList();
        }

        /// <summary>
        /// Items under the ZJCSHJ group that also sit at top level are moved into that group and
        /// their top-level copies removed. Each item then reorders its own children. Nothing
        /// happens when the group is missing.
        /// </summary>
        public void RefreshZjcsOrder(string pBl = "ZJCSHJ")
        {
            FyItems.RefreshZjcsOrder(pBl);
        }

        // Plain values the callers read and write; each keeps the value last set.
        public bool AllowDown { get; set; }
        public string CalcBase { get; set; }
        public double CostTotal { get; set; }
        public double CostTotalLater { get; set; }
        public static string CstrGlFy { get; set; }
        public static string CstrSgFy { get; set; }
        public bool CykzjFLJustByFBF { get; set; }
        public string Flag_calcFymod { get; set; }
        public string Flag_isEqVarSecAdded { get; set; }
        public string Flag_sfEqGcl { get; set; }
        public int FyGSType { get; set; }
        public FyTableType FyListType { get; set; }
        public static string Fylb_IsChecked { get; set; }
        public static string Fylb_各项费用名称 { get; set; }
        public static bool HasCLCustomFy { get; set; }
        public bool HasCustomClFy { get; set; }
        public bool HasCustomJxFy { get; set; }
        public bool HasCustomRgFy { get; set; }
        public static bool HasJXCustomFy { get; set; }
        public static bool HasRGCustomFy { get; set; }
        public string InfoType { get; set; }
        public static bool IsChanged { get; set; }
        public static bool IsChangedFy { get; set; }
        public bool IsLock { get; set; }
        public bool IsZJHZ { get; set; }
        public string Isqtf { get; set; }
        public string JhgcMc { get; set; }
        public static string Lb { get; set; }
        public int Qtfc { get; set; }
        public string Rule { get; set; }
        public bool SfZhfBz { get; set; }
        public bool UsedTable { get; set; }
        public double VATFL { get; set; }
        public double XFL { get; set; }
        public double ZhDjCxCalcedHj { get; set; }
        public double CykzjMonetary { get; set; }
        public double WSHJ { get; set; }
        public string Qtfylb { get; set; }
        public string Fylx { get; set; }

        /// <summary>
        /// Marks the table and every fee item in it as not yet calculated, so the next pass
        /// recalculates them.
        /// </summary>
        public void SetNotCalced()
        {
            Calced = false;
            ForEachFyItems(item => item.Calced = false);
        }

        /// <summary>
        /// The first fee item, at any depth, that matches; null when none does.
        /// </summary>
        public FyItem FindItem(Func<FyItem, bool> match)
        {
            return FindItems(match).FirstOrDefault();
        }

        /// <summary>
        /// Whether an item with the same Bl and Bh as fyItem stands in this table, at any depth.
        /// </summary>
        public bool AlreadyBlAndBh(FyItem fyItem)
        {
            return FindItem(item => item.BL == fyItem.BL && item.BH == fyItem.BH) != null;
        }

        /// <summary>
        /// Every fee item, at any depth, that matches, parents before their children.
        /// </summary>
        public IEnumerable<FyItem> FindItems(Func<FyItem, bool> match)
        {
            var found = new List<FyItem>();
            ForEachFyItems(item =>
            {
                if (match(item))
                    found.Add(item);
            });
            return found;
        }

        /// <summary>
        /// The top-level fee item with the given Bl; null when there is none.
        /// </summary>
        public FyItem GetItem(string bl)
        {
            return FyItems.FindByBl(bl);
        }

        /// <summary>
        /// 费用表索引 (the index FindMbsyx looks tables up by)
        /// </summary>
        public long SY { get; set; }

        /// <summary>
        /// 直接费 (the table's direct cost, read as the control-price base value)
        /// </summary>
        public double ZJF { get; set; }

        /// <summary>
        /// 分析值存储 (analysis values of a quota fee table; null when none are kept)
        /// </summary>
        [XmlIgnore]
        public IBaseStoreInfo StoreAnalzeValue { get; set; }

        /// <summary>
        /// Hands every fee item, parents before their children, to the action. When the action
        /// returns false the item's own children are not visited. isLoop is passed on as in
        /// ForEachFyItems: false takes only the first of the items sharing a BH.
        /// </summary>
        public void ForEachItem(Func<FyItem, bool> action, bool isLoop = true)
        {
            void visit(FyList list)
            {
                list.ForEachFyItems(item =>
                {
                    if (action(item) && item.HasFyItems())
                        visit(item.FyItems);
                }, isLoop);
            }
            visit(FyItems);
        }

        /// <summary>
        /// Copies the template fields and a copy of every fee item of source into this table;
        /// the items this table held before are dropped.
        /// </summary>
        public void LoadFrom(FyTable source)
        {
            Ver = source.Ver;
            MBID = source.MBID;
            ZMbId = source.ZMbId;
            MBMC = source.MBMC;
            FeeType = source.FeeType;
            FyType = source.FyType;
            CalcBase = source.CalcBase;
            FyItems = new FyList(this);
            foreach (var item in source.FyItems)
                FyItems.Add(item.Clone2<FyItem>());
        }

        /// <summary>
        /// Undoes the quota fee taking (定额取费) on this table: the custom labour, material and
        /// machine fee flags are cleared.
        /// </summary>
        public void ResetCustomDlqfFy()
        {
            HasCustomClFy = false;
            HasCustomJxFy = false;
            HasCustomRgFy = false;
        }

        /// <summary>
        /// Cancels the quota fee taking of this table (see ResetCustomDlqfFy) and marks it for
        /// recalculation.
        /// </summary>
        public void FreeFyDeTable()
        {
            ResetCustomDlqfFy();
            SetNotCalced();
        }

        /// <summary>
        /// 计费办法 of the quota fee table; a catalog marks no fee taking without it
        /// (GcCatalog.QfThis).
        /// </summary>
        public string JFBL { get; set; }

            /// <summary>
        /// 工程量系数（综合单价按它放大工程量），默认 1
        /// </summary>
        public double Hs { get; set; } = 1;

        /// <summary>
        /// 取费计算式的文字
        /// </summary>
        public string Exp { get; set; } = "";

        /// <summary>
        /// 按计价调整（如安徽）取值的费用项名称与其取值字段
        /// </summary>
        public List<FyAnhuiLb> Anhui_lbs { get; set; } = new List<FyAnhuiLb>();

        /// <summary>
        /// 套用调整与定额数据后的费用，按费用类别
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, double> WithTzAndDeDataFy { get; } = new Dictionary<string, double>();

        /// <summary>
        /// 费用编码或类别编码为 name 的第一个费用项；没有时为 null
        /// </summary>
        public FyItem this[string name]
        {
            get { return FindItem(p => p.Bm == name || p.Lbbm == name); }
        }

        /// <summary>
        /// 材料费合计项（费用编码为“材料费”）；没有时为一个空的费用项
        /// </summary>
        public FyItem FyItemClSum()
        {
            return FindItem(p => p.Bm == "材料费") ?? new FyItem();
        }

        /// <summary>
        /// 是否说明项目的费用表（表的所有者是说明项目）
        /// </summary>
        public bool IsDesXm()
        {
            var xm = Owner as XmItem;
            return xm != null && xm.IsDesXm();
        }

        /// <summary>
        /// 序号为 xh 的费用项取人工费、材料费或机械费（按其费用编码）自 store
        /// </summary>
        public void EvalItem(string xh, XmValueStoreInfo store)
        {
            FyItem item = FindItem(p => p.Xh == xh);
            if (item == null)
            {
                return;
            }
            switch (item.Bm)
            {
                case "人工费":
                    item.HJ = store.RGF;
                    break;
                case "材料费":
                    item.HJ = store.CLF;
                    break;
                case "机械费":
                    item.HJ = store.JXF;
                    break;
            }
        }

        /// <summary>
        /// 序号为 xh 的费用项取 value
        /// </summary>
        public void EvalItem(string xh, double value)
        {
            FyItem item = FindItem(p => p.Xh == xh);
            if (item != null)
            {
                item.HJ = value;
            }
        }

        /// <summary>
        /// 逐项（按行序）计算：计算基础的计算式（Jsjg）能算出时记入基数，金额为基数乘费率（%）；费率为 0 时金额即基数
        /// </summary>
        public void DoCalcEx()
        {
            // row by row, each row before its children (ForEachItem takes the rows sharing a BH, or without one a name, together)
            void calc(FyList list)
            {
                foreach (FyItem p in list.ToList())
                {
                    if (p.CalcEx(p.Jsjg, p, null, out double value, out string baseStr))
                    {
                        p.JS = value;
                        p.HJ = p.FL == 0 ? value : RaldaZa.Framework.Extension.CnMath.Round(value * p.FL / 100);
                    }
                    if (p.HasFyItems())
                        calc(p.FyItems);
                }
            }
            calc(FyItems);
        }

        /// <summary>
        /// 表未锁定时可以按类别 lbbm 加费用项；zjfs 未设时取该类别
        /// </summary>
        public bool BeCanAddFyItem(string lbbm, ref XmZjfsInfo zjfs)
        {
            if (IsLock || string.IsNullOrEmpty(lbbm))
            {
                return false;
            }
            if (zjfs == null)
            {
                zjfs = new XmZjfsInfo { 名称 = lbbm };
            }
            return true;
        }

        /// <summary>
        /// The fee item, at any depth, whose BH is the code given, ignoring case; null when none is.
        /// </summary>
        public FyItem GetFYItem(string bh)
        {
            return FindItem(p => string.Equals(p.BH, bh, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// 调价后直接费（计算前交给各费用项）
        /// </summary>
        public double TJGZJF { get; set; }

        /// <summary>
        /// 费用表的视图元素：读文件与取计价参数
        /// </summary>
        public FyTableView GetViewElement()
        {
            return new FyTableView(this);
        }

        /// <summary>
        /// 撤销记录中的字段名
        /// </summary>
        public static class FieldNames
        {
            public const string ZMbId = "ZMbId";
        }

        /// <summary>
        /// The table's fee kind: HL when it holds an HL (消耗量) fee item (GcCatalog.GetFyItems).
        /// </summary>
        [XmlIgnore]
        public FeesType SynTypeEnum
        {
            get { return FyItems != null && FyItems.Any(p => p.HL) ? FeesType.HL : FeesType.None; }
        }

        /// <summary>
        /// The table's child list: its fee items.
        /// </summary>
        [XmlIgnore]
        public FyList ChildList
        {
            get { return FyItems; }
        }

        /// <summary>
        /// The rates of the table's fee items (GcCatalog.ResetFxgcAqwmFl).
        /// </summary>
        [XmlIgnore]
        public FyTableFl Fl
        {
            get { return new FyTableFl(this); }
        }

        /// <summary>
        /// Whether this is the catalog's default quota fee table: its first Mbfy table, the one
        /// GcCatalog.GetFyItems(FyListType.ItemFy) reads.
        /// </summary>
        [XmlIgnore]
        public bool IsDefaultMbfy
        {
            get { return FyType == FyTableType.Mbfy && Catalog?.FyTables?.FirstOrDefault(p => p.FyType == FyTableType.Mbfy) == this; }
        }

        /// <summary>
        /// Whether the table is hidden.
        /// </summary>
        public bool HIDE { get; set; }

        /// <summary>
        /// 结算结果: the settled amount, as text (ConvertString).
        /// </summary>
        public string JSJG { get; set; }

        /// <summary>
        /// A money value as the table stores it in text: invariant culture, round-trip form.
        /// </summary>
        public string ConvertString(double value)
        {
            return value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the property the expression names and returns the memento taken before the change,
        /// so that undo restores the old value.
        /// </summary>
        public IMemento SetPropValue<TValue>(System.Linq.Expressions.Expression<Func<FyTable, TValue>> property, TValue value)
        {
            var name = ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
            var memento = GenerateMemento(name);
            GetType().GetProperty(name).SetValue(this, value, null);
            return memento;
        }

        /// <summary>
        /// The table's top-level fee items, under the name the fee commands use.
        /// </summary>
        [XmlIgnore]
        public FyList FyCollection
        {
            get { return FyItems; }
        }

        /// <summary>
        /// The table's amounts were set by hand (not worked out by the calculation), so a calculation keeps them.
        /// </summary>
        [XmlIgnore]
        public bool IsSelfCalced { get; set; }

        /// <summary>
        /// The kind and id of the template table this table refers to; null when none.
        /// </summary>
        [XmlIgnore]
        public KeyValuePair<FyTableType, Guid>? RefMapValue { get; set; }

        /// <summary>
        /// The kind of fee info the table's values go to.
        /// </summary>
        [XmlIgnore]
        public FyTableType InfoTag { get; set; }

        /// <summary>
        /// A unit-price table (综合单价), one of a bill item, or any other fee table.
        /// </summary>
        public bool IsZhdjTable()
        {
            return (FyType & FyTableType.FyZhdj) != 0;
        }

        public bool IsQdFyTable()
        {
            return Owner is XmItem;
        }

        public bool IsFyTable()
        {
            return !IsZhdjTable() && !IsQdFyTable();
        }

        /// <summary>
        /// The kind of the table's values in the calculation (SetInfoTag).
        /// </summary>
        [XmlIgnore]
        public RaldaZa.QD2013.PrjCalc.InfoItemCxType CxType { get; private set; }

        public void SetInfoTag(RaldaZa.QD2013.PrjCalc.InfoItemCxType cxType)
        {
            CxType = cxType;
        }

        /// <summary>
        /// The table's rows follow the fee standard (费用标准); cleared before each calculation of the table.
        /// </summary>
        [XmlIgnore]
        public bool IsFyfBz { get; private set; }

        public void SetIsFyfBz(bool isFyfBz)
        {
            IsFyfBz = isFyfBz;
        }

        /// <summary>
        /// Clears the worked-out amounts of the table's rows and its total, so the next pass works them out again.
        /// </summary>
        public void ClearZhdjXmValueAndDic(bool keepCustom)
        {
            ZhDjCxCalcedHj = 0.0;
            ForEachFyItems(item =>
            {
                if (!keepCustom || !item.IsCustomHj)
                    item.HjValue = 0.0;
            });
        }

        /// <summary>
        /// Clears the rate records of the table's rows; this model keeps the rate on the row itself, so there is nothing to clear.
        /// </summary>
        public void ClearFlJl()
        {
        }

        /// <summary>
        /// Clears the ratio rows' values and their measure kinds before a ratio pass.
        /// </summary>
        public void ClearBlValueAndFbcsType()
        {
            ForEachFyItems(item => item.IsSpecialValue = false);
        }

        /// <summary>
        /// Fills the ratio rows for the given mode from the gathered values; this model has no ratio rows, so nothing is filled.
        /// </summary>
        public void FillSqCx(RaldaZa.QD2013.PrjCalc.CalcInfoStack stack, string mode)
        {
        }

        /// <summary>
        /// Marks the ratio rows that hold a value of their own as special (kept apart from the calculation).
        /// </summary>
        public void FillBlValueWhenSpecial()
        {
            ForEachFyItems(item =>
            {
                if (item.IsCustomHj)
                    item.IsSpecialValue = true;
            });
        }

        /// <summary>
        /// Compares the rows' totals with the table's and sets how the table is worked out; the table keeps its way.
        /// </summary>
        public void CompareHjSetCalcFs(bool force, bool onlyTop)
        {
        }

        /// <summary>
        /// Works out the fixed approved amounts of the table; this model has none.
        /// </summary>
        public void CalcFixedApprovalFxg()
        {
        }

        /// <summary>
        /// The table's 城建税 row (Bl "CJSF"); null when it has none.
        /// </summary>
        public FyItem GetCjsfItem()
        {
            return GetItem("CJSF");
        }

        /// <summary>
        /// A row's value changed: the table is worked out again on its next pass.
        /// </summary>
        public void CellValueChange(bool recalc, bool fillBl, bool notify)
        {
            if (recalc)
                SetNotCalced();
        }

        /// <summary>
        /// Keeps the table's worked-out total as the ratio-fee source's value.
        /// </summary>
        public void UpdateFySpSqbl(RaldaZa.QD2013.QDBusiness.计算.XmFySource source)
        {
            if (source != null)
                source.Sqbl = ZhDjCxCalcedHj;
        }

        /// <summary>
        /// The kind of project the table is taken for (FyCxCalctor: a project summary table GC with IsZJHZ
        /// takes the small earthwork amounts off its bases).
        /// </summary>
        public HlProjectType HlProjectType { get; set; }

        /// <summary>
        /// 人工费率 (a fee row whose rate is set as 人工费*费率 takes it)
        /// </summary>
        public double RgFl { get; set; }

        /// <summary>
        /// 工程个数: the unit count the labour price-difference row is multiplied by.
        /// </summary>
        public double GCGS { get; set; }

        /// <summary>
        /// The construction-plan (施组) factor its bases are multiplied by; none when null.
        /// </summary>
        public FyTableXs XS { get; set; }

        /// <summary>
        /// The construction-plan labour rows (施组人工费参数): each row's Expression is worked out and summed.
        /// </summary>
        public List<FyItem> SQRGFCS { get; } = new List<FyItem>();

        /// <summary>
        /// The construction-plan machine-use rows (施组机械使用费参数).
        /// </summary>
        public List<FyItem> SQJXSYFCS { get; } = new List<FyItem>();

        /// <summary>
        /// The construction-plan fee rows (施组费用参数).
        /// </summary>
        public List<FyItem> SQFYCS { get; } = new List<FyItem>();

        /// <summary>
        /// The column of a price fee table's rows that holds a row's budget number.
        /// </summary>
        public const string 预算序列号 = "预算序列号";

        /// <summary>
        /// A fee table made from the rows of a project's price fee table (not the deleted ones): a row each, its
        /// code (BL) the row's budget number.
        /// </summary>
        public FyTable(System.Data.DataTable fytree, BusinessWork work)
        {
            FyItems = new FyList(this);
            if (fytree == null)
                return;
            foreach (System.Data.DataRow row in fytree.Rows)
            {
                if (row.RowState == System.Data.DataRowState.Deleted)
                    continue;
                var fy = new FyItem();
                fy.BL = fytree.Columns.Contains(预算序列号) ? row[预算序列号] + "" : "";
                FyItems.Add(fy);
            }
        }

        /// <summary>
        /// The table's row at the position; null when there is none.
        /// </summary>
        public FyItem this[int index]
        {
            get { return FyItems != null && index >= 0 && index < FyItems.Count ? FyItems[index] : null; }
        }

        /// <summary>
        /// 计费基数: the base the table's fees are charged on, the base given.
        /// </summary>
        public double JFJS(double js, bool isSq, bool isKzj)
        {
            return js;
        }

        /// <summary>
        /// Orders the fees of the list and of each sub-list by their SortId; fees of one SortId keep
        /// their order.
        /// </summary>
        public void SortChildNode(FyList list)
        {
            if (list == null)
                return;
            var order = list.ToList();
            list.Sort((a, b) =>
            {
                int c = a.SortId.CompareTo(b.SortId);
                return c != 0 ? c : order.IndexOf(a).CompareTo(order.IndexOf(b));
            });
            foreach (FyItem item in order)
                SortChildNode(item.FyItems);
        }

        /// <summary>
        /// The codes and names of the 造价汇总 table's other fees and of the 造价汇总 row, as the fee
        /// commands (费用编辑.重置) look them up: each code is the fee's name.
        /// </summary>
        public const string Fycode_零星材料费 = "零星材料费";
        public const string Fyname_零星材料费 = "零星材料费";
        public const string Fycode_外包劳务费 = "外包劳务费";
        public const string Fyname_外包劳务费 = "外包劳务费";
        public const string Fycode_施工企业设备使用费 = "施工企业设备使用费";
        public const string Fyname_施工企业设备使用费 = "施工企业设备使用费";
        public const string Fycode_造价汇总 = "造价汇总";

        [NonSerialized]
        private List<FyItem> _beforeReset;

        /// <summary>
        /// The table's top-level fee items.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public FyList List
        {
            get { return FyItems ?? (FyItems = new FyList(this)); }
        }

        /// <summary>
        /// Every fee item of the table at any depth, parents before their children.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public List<FyItem> ListAll
        {
            get
            {
                var all = new List<FyItem>();
                Action<FyList> add = null;
                add = list =>
                {
                    foreach (FyItem fyItem in list)
                    {
                        all.Add(fyItem);
                        if (fyItem.HasFyItems())
                            add(fyItem.FyItems);
                    }
                };
                if (FyItems != null)
                    add(FyItems);
                return all;
            }
        }

        /// <summary>
        /// The table's fee groups (its top-level items), each with its own list of fees (FyItem.List).
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public List<FyItem> ListFyLb
        {
            get { return List.ToList(); }
        }

        /// <summary>
        /// 重置: every fee row is shown again. What each row was before is kept for SetValue.
        /// </summary>
        public void Reset()
        {
            _beforeReset = ListAll.Select(p =>
            {
                // The copy (its saved values) takes the row's visibility too, which no file keeps.
                FyItem copy = p.Clone2<FyItem>();
                copy.Visible = p.Visible;
                return copy;
            }).ToList();
            foreach (var fyItem in ListAll)
                fyItem.Visible = true;
        }

        /// <summary>
        /// The row of that code (or, when none has it, of that name) takes back the visibility that
        /// value reads from the row as it was before the last Reset. Nothing changes when there
        /// was no Reset or the row is missing.
        /// </summary>
        public void SetValue(string code, string name, Func<FyItem, bool> value)
        {
            if (_beforeReset == null)
                return;
            FyItem before = _beforeReset.FirstOrDefault(p => p.Code == code)
                ?? _beforeReset.FirstOrDefault(p => p.Objname == name);
            FyItem item = ListAll.FirstOrDefault(p => p.Code == code)
                ?? ListAll.FirstOrDefault(p => p.Objname == name);
            if (before != null && item != null)
                item.Visible = value(before);
        }

        /// <summary>
        /// The 造价汇总 tables of every catalog of the document, the catalogs in tree order.
        /// </summary>
        public static List<FyTable> ListAllZjhz(Document document)
        {
            var tables = new List<FyTable>();
            if (document == null) return tables;
            var catalogs = new List<GcCatalog>();
            foreach (GcCatalog top in document.Catalogs)
            {
                catalogs.Add(top);
                top.ForEachDescendants(catalogs.Add);
            }
            foreach (var catalog in catalogs)
            {
                FyTable zjhz = catalog.FyTables == null ? null : catalog.FyTables.ZjHz();
                if (zjhz != null) tables.Add(zjhz);
            }
            return tables;
        }

        /// <summary>
        /// 表的各行（顶层的费用项）
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public FyList Rows
        {
            get { return FyItems; }
        }

        /// <summary>
        /// The table's modules as a bid record is checked: the table itself is one schedule, its fee
        /// items the module's entries (name, code).
        /// </summary>
        public System.Collections.Generic.List<FyModule> Modules
        {
            get
            {
                var datas = new System.Collections.Generic.List<FyModuleItem>();
                ForEachFyItems(i => datas.Add(new FyModuleItem { FyName = i.MC, ColumnC = i.BH }));
                return new System.Collections.Generic.List<FyModule> { new FyModule { Schedule = Name, FyName = Name, Datas = datas } };
            }
        }

        /// <summary>
        /// The tax template (应税服务模板...) the table's fees follow; the cost summary page reads it when its template changes.
        /// </summary>
        public string XtmbNoXz { get; set; }

        /// <summary>
        /// The table's rows (建设工程造价数据 export).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<FyItem> Items
        {
            get { return FyItems.OfType<FyItem>().ToList(); }
        }

        /// <summary>
        /// The table's position, code, rate and formula as the export writes a tax or fee table:
        /// its first row's code (BL), rate (FL) and calculation base (JSJC).
        /// </summary>
        public int Index
        {
            get { return (int)FyType; }
        }

        public string Code
        {
            get { return Items.Select(t => t.BL).FirstOrDefault(); }
        }

        public double 比例
        {
            get { return Items.Select(t => t.FL).FirstOrDefault(); }
        }

        public string 公式
        {
            get { return Items.Select(t => t.公式).FirstOrDefault(); }
        }
    }

    /// <summary>
    /// 一个按计价调整取值的费用项：名称与取值字段
    /// </summary>
    [Serializable]
    public class FyAnhuiLb
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The construction-plan factor of a fee table (FyTable.XS).
    /// </summary>
    [Serializable]
    public class FyTableXs
    {
        public double Xs { get; set; } = 1;
    }

    /// <summary>
    /// The kind of project a fee table is taken for.
    /// </summary>
    public enum HlProjectType
    {
        None,
        /// <summary>
        /// 工程 (a project's summary)
        /// </summary>
        GC,
    }
}
