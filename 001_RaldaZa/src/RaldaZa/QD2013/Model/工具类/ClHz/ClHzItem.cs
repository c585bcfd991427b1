/*
 * A material-summary row that gathers consumption lines (HLItem) under one key built from unit and
 * code-and-name. FromDrXh copies one record's material fields onto the row, computes HJ, builds
 * HashCode, and appends the record's line to hlItems while pointing the line's ParentItem back at
 * the row. IsMainMaterial, Color and Symbol2 read from the summed lines when there are any and
 * write through to all of them, falling back to a private field when there are none. Deleting
 * detail takes two calls in order: DeleteHLmx removes records from SelectDataSource and marks
 * their lines deleted, then DoValueChanged drops every line no longer referenced there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    //ClHzItem:材料汇总项目
    [Serializable]
    public class ClHzItem : ClHzBaseItem, IXmValue, IBaseValue, ICanAdjustElement, ITargetValueElement
    {
        /// <summary>
        /// XmlSerializer ignores [NonSerialized], so this public field is still written to XML;
        /// only binary serialization skips it.
        /// </summary>
        [field: NonSerialized]
        public ClHzBaseItem ExtendInfo;
        /// <summary>
        /// 汇总的工料机明细;
        /// </summary>
        [field: NonSerialized]
        private List<HLRec> mLstHldt;
        private string _xgbj;
        private XmValueStoreInfo mKzjValue;
        private XmValueStoreInfo mXgValue;
        private ClHzStatistics mTzqsStatistics;
        [XmlIgnore]
        public List<HLRec> HLRecList { get; }
        public string Note { get; set; }
        /// <summary>
        /// 控制价存储信息
        /// </summary>
        public XmValueStoreInfo ValueStore { get; set; }
        [XmlIgnore]
        public double Factor { get; }
        [XmlIgnore]
        public override string Code { get; set; }
        [XmlIgnore]
        public bool IsCounted { get; }
        [XmlIgnore]
        public bool IsTemporary { get; }
        [XmlIgnore]
        public bool IsPrefab { get; }
        #region 为获取完整的人材机信息添加
        /// <summary>
        /// 人材机消耗量详细
        /// </summary>
        [XmlIgnore]
        public int HlCount { get; }
        /// <summary>
        /// 人材机消耗量
        /// </summary>
        [XmlIgnore]
        public HLRec this[int index] { get { return HLRecList[index]; } }
        /// <summary>
        /// 金结材料用量
        /// </summary>
        public double MaterialUsage { get; }
        public double MaterialTotal { get; }
        public double MaterialEquipmentTotal { get; }
        public double Ratio { get; }
        public double MaterialRatio { get; }
        #endregion

        /// <summary>
        /// The value kept in _xgbj.
        /// </summary>
        public string XGBJ
        {
            get { return this._xgbj; }
            set { this._xgbj = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string CLBH { get; set; }
        public string CLLB { get; set; }
        public double CLYL { get; set; }
        public string ClTypeThr { get; set; }
        public string CornerLabelText { get; set; }
        public decimal DrUnitPrice { get; set; }
        public string DwDeveloping { get; set; }
        public string E_UnitPrice { get; set; }
        public double GGSLHJ { get; set; }
        public string Gclname { get; set; }
        public string HaOrItemCode { get; set; }
        public string HzSz { get; set; }
        public bool IsBcp { get; set; }
        public double KZJHJ { get; set; }
        public string KcDW { get; set; }
        public bool KeepFirstStyle { get; set; }
        public string LBStr { get; set; }
        public string PPJ { get; set; }
        public double SL_HZ { get; set; }
        public double SL_HZ_SGSL { get; set; }
        public double ShiChangDanJia { get; set; }
        public double Singova { get; set; }
        public decimal Sjbj { get; set; }
        public double? UnitPrice214 { get; set; }
        public string XGBJMX { get; set; }
        public string XH { get; set; }
        public double XJ { get; set; }
        public string 供应方式 { get; set; }
        public double 市场价 { get; set; }
        public bool 成品料 { get; set; }
        public double 新价 { get; set; }
        public string 材料编号 { get; set; }
        public string 检索编号 { get; set; }
        /// <summary>
        /// GWLB reads this flag, so setting it true turns GWLB into 取用.
        /// </summary>
        public bool 选中 { get; set; }
        public double DWKZJHJ { get; set; }
        public double DrCost { get; set; }
        public string FXGC_MC { get; set; }
        public double KZJDJ { get; set; }

        /// <summary>
        /// 合计：汇总的各条消耗量的数量 × 单价之和
        /// </summary>
        public double HJ { get; set; }

        /// <summary>
        /// 汇总序号；材料价格汇总的结果按它分组
        /// </summary>
        public int Index { get; set; }
        public string BcPath { get; set; }

        // 汇总比例：安设比例、施工草图比例、控制价比例
        public double AsSl { get; set; }
        public double SqSl { get; set; }
        public double KzjSl { get; set; }
        public decimal DrQuantity { get; set; }
        public double CalCost { get; set; }

        // 汇总项本身的编号、名称、规格和单位（与所属成分材料的合并显示分开）
        public string BH2 { get; set; }
        public string MC2 { get; set; }
        public string GG2 { get; set; }
        public string DW2 { get; set; }

        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string FXMC { get; set; }
        public string CLLY { get; set; }
        public string NATURAL_XH { get; set; }
        public string BaseClsdId { get; set; }
        public Guid Categoryoneid { get; set; }
        public Guid Categorytwoid { get; set; }
        public Guid Guid { get; set; }

        // 费用、单价与税
        public double UnitPrice { get; set; }
        public double ZCDJ { get; set; }
        public double DJ4 { get; set; }
        public double CLDJ { get; set; }
        public double CLF { get; set; }
        public double Clf { get; set; }
        public double Clfxhl { get; set; }
        public double GLF { get; set; }
        public double LR { get; set; }
        public double SGGF { get; set; }
        public double ZCF { get; set; }
        public double JXSYF { get; set; }
        public double GGFY { get; set; }
        public double CLSJ { get; set; }
        public double SJ { get; set; }
        public double Sj_Hsj { get; set; }
        public double Shuil { get; set; }
        public double TAXRATE { get; set; }
        public double Fxxs { get; set; }
        public double Bzxs { get; set; }
        public double Jg { get; set; }
        public double BQCLF { get; set; }
        public double BQY { get; set; }
        public double BQGLF { get; set; }
        public double BQQTF { get; set; }
        public double BQLR { get; set; }
        public double BQJCF { get; set; }
        public double BQGGFY { get; set; }
        public double USERPRICE_LAST_CLF { get; set; }
        public double USERPRICE_LAST_CLSJ { get; set; }
        public double USERPRICE_LAST_GGFY { get; set; }
        public double USERPRICE_LAST_GLF { get; set; }
        public double USERPRICE_LAST_JXSY { get; set; }
        public double USERPRICE_LAST_LR { get; set; }
        public double USERPRICE_LAST_QTF { get; set; }
        public double USERPRICE_LAST_SGGF { get; set; }
        public double USERPRICE_LAST_ZCF { get; set; }

        /// <summary> 材料所在定额子目的特征；没有定额时为 null（排序时排在最前） </summary>
        public string DeTZ { get; set; }
        /// <summary> 材料所在的定额子目（按定额排序时取其排序号） </summary>
        public DeItem DeItem { get; set; }
        /// <summary> 本行所属的汇总项（不按定额排序时比较其材料） </summary>
        public ClHzBaseItem ClHzModel { get; set; }

        #region 汇总
        /// <summary>
        /// Only ElementType is set here; hlItems, Children, ClXmmxEntitys, RedoMementos and the
        /// three HzMxList values come from their initializers, so they start empty but not null.
        /// </summary>
        public ClHzItem()
        {
            this.ElementType = ElementType.ClHz;
        }

        /// <summary> 汇总到本项的消耗量 </summary>
        public override List<Element> ChildAssemblyItems
        {
            // Builds a new list on every read, so adding to or removing from the result leaves
            // hlItems unchanged.
            get { return this.hlItems.Cast<Element>().ToList(); }
        }

        /// <summary> 汇总到本项的消耗量 </summary>
        [XmlIgnore]
        public List<HLItem> hlItems { get; } = new List<HLItem>();

        /// <summary> 汇总项的键：单位与编码名称（GetHashCodeOfClItem） </summary>
        public string HashCode { get; set; }

        /// <summary> 查找同一材料用的键（与 HashCode 相同） </summary>
        public string Key
        {
            get { return this.HashCode; }
        }

        /// <summary> 材料编码 </summary>
        public string ClCode
        {
            get { return this.BH; }
        }

        public ResourceType ResourceKind { get; set; }

        /// <summary> 汇总依据（定额明细）、工程内容与其他内容 </summary>
        public HzMxList HzBsyj { get; set; } = new HzMxList();
        public HzMxList HzGznr { get; set; } = new HzMxList();
        public HzMxList HzQtnr { get; set; } = new HzMxList();

        /// <summary> 汇总标志 </summary>
        public HzBz HzBz { get; set; }

        /// <summary> 清单项目明细；有单价的汇总项不带 </summary>
        [XmlIgnore]
        public List<ClHzItem> ClXmmxEntitys { get; set; } = new List<ClHzItem>();

        /// <summary> 本项的明细汇总项 </summary>
        [XmlIgnore]
        public List<ClHzItem> Children { get; } = new List<ClHzItem>();

        /// <summary>
        /// 汇总项现在数据的备忘（撤销时用以恢复）
        /// </summary>
        public IMemento copyRedo()
        {
            // Store runs right away, so the memento holds the row's values as they are at the time
            // of this call.
            var memento = new ElementDataMemento(this);
            memento.Store(this);
            return memento;
        }

        /// <summary> 基准价（同 JJ） </summary>
        public double Jj
        {
            get { return this.JJ; }
            set { this.JJ = value; }
        }

        /// <summary> 可设为主要材料（"是"/"否"）、是否主要材料、是否评标用主要材料（"是"/"否"） </summary>
        public string HelpCategory { get; set; }
        public string IsEvaluationMaterial { get; set; }

        /// <summary> 是否主要材料：汇总到本项的消耗量的标志（设置主要材料的撤销清除消耗量的）；没有消耗量时为本项的 </summary>
        public bool IsMainMaterial
        {
            // Any line being true makes the row true; for example, lines false and true read as
            // true. With no lines the stored field is used.
            get { return this.hlItems.Count == 0 ? this._isMainMaterial : this.hlItems.Any(p => p.IsMainMaterial); }
            // Because the getter uses Any, setting true while one line is already true returns
            // early and leaves the other lines false.
            set
            {
                // Setting the value it already has (as an undo restores every value) leaves the lines as they are.
                if (value == this.IsMainMaterial)
                    return;
                // Kept as well so the value holds when the row has no lines to carry it.
                this._isMainMaterial = value;
                // Writes through to every summed line, so all lines agree after a set.
                this.hlItems.ForEach(p => p.IsMainMaterial = value);
            }
        }
        private bool _isMainMaterial;

        /// <summary> 价格的来源标志（BsSign 的整数文本） </summary>
        public string Sign { get; set; }

        /// <summary> 控制价；没有时为 null </summary>
        public double? KzJg { get; set; }

        /// <summary> 市场价的来源价格；没有时为 null </summary>
        public double? Source { get; set; }

        public void AddChild(ClHzItem item)
        {
            // Skips the row itself and anything already in Children under the list's default
            // equality, so a child is listed once; a null item is not rejected.
            if (item != this && !this.Children.Contains(item))
                this.Children.Add(item);
        }

        /// <summary>
        /// 取消耗量记录的材料：编码、名称、规格、单位、类别、类型、单价、基准价、数量与消耗量本身；path 为补充编码的路径
        /// </summary>
        public void FromDrXh(HLRec rec, string path)
        {
            // rec and rec.HlItem must not be null; material fields come from the line, while CLBH
            // and the quantity come from the record.
            var hlItem = rec.HlItem;
            this.BH = hlItem.BH;
            this.MC = hlItem.MC;
            this.GG = hlItem.GG;
            this.DW = hlItem.DW;
            this.LB = hlItem.LB;
            this.Lx = hlItem.Lx;
            this.DJ = hlItem.DJ;
            this.JJ = hlItem.JJ;
            this.CLBH = rec.CLBH;
            // The cast throws OverflowException when DJ is NaN, infinite or outside the decimal
            // range.
            this.DrUnitPrice = (decimal)hlItem.DJ;
            this.SL = rec.CLYL;
            this.DrQuantity = (decimal)rec.CLYL;
            // Set from this one record and not added to: CLYL 2.5 with DJ 40 gives 100, and a
            // later call replaces it.
            this.HJ = rec.CLYL * hlItem.DJ;
            this.ClCodeAndName = hlItem.ClCodeAndName;
            this.BcPath = path;
            // The unit reduced by GetSingleUnitValue plus the trimmed code-and-name is lowercased
            // and then hashed, so rows matching this way share a key. The key is the decimal text
            // of a 32-bit string hash, so different texts can collide, and on runtimes with
            // randomized string hashing it differs between processes.
            this.HashCode = (Unit.GetSingleUnitValue(hlItem.DW) + (hlItem.ClCodeAndName ?? string.Empty).Trim()).ToLower().GetHashCode().ToString();
            // HzIndex 0 leaves the existing Index in place.
            if (hlItem.HzIndex != 0)
                this.Index = hlItem.HzIndex;
            // List.Add does not check for duplicates, so passing the same record twice sums its
            // line twice; the back-pointer lets the line find this row.
            this.hlItems.Add(hlItem);
            hlItem.ParentItem = this;
        }
        #endregion

        /// <summary>
        /// 供应方式（以整数文本存入 GYFS）
        /// </summary>
        public enum EnumGyFs
        {
            /// <summary>
            /// Written as integer text, so 不操作 is "0" and 地材 is "1".
            /// </summary>
            不操作,
            地材,
        }

        /// <summary>
        /// 可用范围的比较方式
        /// </summary>
        public enum EnumCbStep
        {
            不操作,
            等于,
        }

        /// <summary>
        /// 修改标记（以整数文本存入 XGBJ）
        /// </summary>
        public enum EnumXgbj
        {
            /// <summary>
            /// As integer text, 材料类别 is "0", 供应方式 "1" and 替换B "2".
            /// </summary>
            材料类别,
            供应方式,
            替换B,
        }

        /// <summary>
        /// 风险幅度（设置风险调差所设的范围文本）；没有时为空
        /// </summary>
        public string BreakLimit { get; set; } = string.Empty;

        /// <summary>
        /// 单位与 unit 相同（不计数量前缀，如 10t 与 t）
        /// </summary>
        public bool LikeUnit(string unit)
        {
            // A null on either side counts as empty; after unit reduction the match ignores case.
            return string.Equals(Unit.GetSingleUnitValue(this.DW ?? string.Empty), Unit.GetSingleUnitValue(unit ?? string.Empty), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 名称含 text
        /// </summary>
        public bool MaterialNameContains(string text)
        {
            // A null MC counts as empty; the match is ordinal and case-sensitive, and a null text
            // throws ArgumentNullException.
            return (this.MC ?? string.Empty).Contains(text);
        }

        /// <summary> 市场价调整所取的市场单价 </summary>
        public double UnitPrice市场价 { get; set; }

        /// <summary> 取用标志：批量选择选中的为 取用，其余为 不取用 </summary>
        public string GWLB
        {
            // Derived on each read, so it always follows 选中.
            get { return this.选中 ? "取用" : "不取用"; }
        }

        /// <summary> 加权平均、综合后信息价取定与信息价取定所得的单价；没有时为 null </summary>
        public double? UnitPrice加权平均 { get; set; }
        public double? UnitPrice综合后信息价取定 { get; set; }
        public double? UnitPrice信息价 { get; set; }

        /// <summary> 安拆费（替换品牌价时写入消耗量的单价说明） </summary>
        public double ZCFY { get; set; }

        /// <summary> 记录合并之前数据时取的字段 </summary>
        public IEnumerable<string> GetAvalibleFields()
        {
            // Returns a new array on each call, holding these six names in this order.
            return new[] { "BH", "MC", "GG", "DW", "SL", "DJ" };
        }

        /// <summary> 汇总项的辅材含量（其下的消耗量） </summary>
        public ClHlList ClHllist
        {
            // Created empty on first read; binary serialization skips the field, so after
            // deserialization a fresh empty list is made on the next read.
            get { return _clHllist ?? (_clHllist = new ClHlList()); }
        }
        [NonSerialized]
        private ClHlList _clHllist;

        /// <summary> 汇总项所汇总的消耗量记录（删除明细时从中去掉） </summary>
        public List<HLRec> SelectDataSource
        {
            // Built from hlItems on first read and then cached; lines added to hlItems afterwards
            // do not appear here, and no member in this class resets the cache.
            get { return _selectDataSource ?? (_selectDataSource = hlItems.Select(hl => (HLRec)hl).ToList()); }
        }
        [NonSerialized]
        private List<HLRec> _selectDataSource;

        /// <summary> 删除明细：args.ChangeItem 的消耗量记录从汇总项中去掉，其消耗量标为删除 </summary>
        public void DeleteHLmx(RaldaZa.QD2013.材料汇总.DoCommandEventArgs args)
        {
            // Anything other than a sequence of HLRec, including null, does nothing.
            var recs = args.ChangeItem as IEnumerable<HLRec>;
            if (recs == null)
                return;
            // Copied first so that removing from SelectDataSource cannot disturb the loop when
            // ChangeItem is that same list.
            foreach (HLRec rec in recs.ToList())
            {
                // A record that is not in the list is ignored; only the first matching entry is
                // removed.
                SelectDataSource.Remove(rec);
                // Records without a line are only dropped from the list.
                if (rec.HlItem != null)
                    rec.HlItem.Deleted = true;
            }
        }

        /// <summary> 删除明细之前的备忘，撤销时用 </summary>
        public List<IMemento> RedoMementos { get; } = new List<IMemento>();

        /// <summary> 记下删除明细之前的备忘 </summary>
        public void applyRedo(IMemento memento)
        {
            // Mementos are only appended; nothing in this class clears RedoMementos.
            RedoMementos.Add(memento);
        }

        /// <summary> 明细改动之后：汇总的消耗量取留下的记录的消耗量 </summary>
        public void DoValueChanged()
        {
            // Follows DeleteHLmx and keeps only lines still referenced by a record's HlItem: with
            // three lines and records left for two, hlItems shrinks to two.
            hlItems.RemoveAll(hl => !SelectDataSource.Any(rec => rec.HlItem == hl));
        }

        /// <summary> 来源类型的名称 </summary>
        public string SourceTypeName { get; set; }

        /// <summary>
        /// 消耗量 line 是否汇总到本项
        /// </summary>
        public bool Equals(ClItem line)
        {
            // An overload, not an override of Equals(object); null or a line that is not an HLItem
            // gives false, and matching uses hlItems' default equality.
            return line is HLItem && this.hlItems.Contains((HLItem)line);
        }

        /// <summary>
        /// 按设置的市场价（Sjbj）更新本项：市场价与单价取 Sjbj，价格来源记为“市场价设置”；Sjbj 为 0 时不变
        /// </summary>
        public void Update()
        {
            if (this.Sjbj == 0)
                return;
            // The decimal-to-double conversion can round values with many significant digits; for
            // example, Sjbj 12.5 sets 市场价, UnitPrice市场价 and DJ to 12.5.
            double price = (double)this.Sjbj;
            this.市场价 = price;
            this.UnitPrice市场价 = price;
            this.DJ = price;
            this.E_UnitPrice = "市场价设置";
        }

        /// <summary> 汇总到本项的消耗量记录（同 HLRecList）；设置时换为所给的记录 </summary>
        [XmlIgnore]
        public List<HLRec> DetailItems
        {
            get { return this.HLRecList; }
            // Refills the existing list in place rather than replacing it, so holders of HLRecList
            // see the new records; nothing happens when HLRecList is null, and a null value only
            // clears it.
            set
            {
                if (this.HLRecList == null)
                    return;
                this.HLRecList.Clear();
                if (value != null)
                    this.HLRecList.AddRange(value);
            }
        }

        /// <summary> 行颜色（ARGB，0 为无）：汇总到本项的消耗量的（本项的行颜色即其消耗量的）；没有消耗量时为本项的 </summary>
        public int Color
        {
            // Only the first line's color is read, so if lines were colored separately the row
            // shows hlItems[0]'s; the setter writes the field and every line, so they agree after
            // a set.
            get { return this.hlItems.Count == 0 ? this._color : this.hlItems[0].RowColor; }
            set
            {
                this._color = value;
                this.hlItems.ForEach(p => p.RowColor = value);
            }
        }
        private int _color;

        /// <summary> 行类别（批量设置-行 的类别序号，0 为无）：同行颜色，记在汇总到本项的消耗量上 </summary>
        public int Symbol2
        {
            // Same pattern as Color: reads hlItems[0].RowSymbol and writes both the field and
            // every line.
            get { return this.hlItems.Count == 0 ? this._symbol2 : this.hlItems[0].RowSymbol; }
            set
            {
                this._symbol2 = value;
                this.hlItems.ForEach(p => p.RowSymbol = value);
            }
        }
        private int _symbol2;

        /// <summary>
        /// The row's price (DJ) in the unit of a line summed into it: 10t at ten times the price of t.
        /// </summary>
        public double PriceIn(string unit)
        {
            // DJ is scaled by the ratio of the GetUnitValue results: with DJ 300 in "t", asking
            // for "10t" gives 3000 if those values are 10 and 1.
            return this.DJ * (double)(Unit.GetUnitValue(unit) / Unit.GetUnitValue(this.DW));
        }
    }
}
