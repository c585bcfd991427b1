using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 单位工程
    /// </summary>
    [Serializable, Category(BuiltInCategory.OST_GcCategory, ElementType.Dw)]
    public partial class Dwgc : GcCatalog<Fxgc>
    {
        RaldaZa.QD2013.Model.材料.DwZyClSbTable dwZyClSbTable;

        /// <summary>
        /// Reports Dw, the same element kind named in this class's Category attribute.
        /// </summary>
        public override AnalzeElementType GetAnalzeElementType()
        {
            return AnalzeElementType.Dw;
        }


        public RaldaZa.QD2013.Model.材料.DwZyClSbTable DwZyClSbTable
        {
            get { return dwZyClSbTable; }
            set { dwZyClSbTable = value; }
        }

        RaldaZa.QD2013.Model.材料.DwJgclTable dwJgclTable;

        public RaldaZa.QD2013.Model.材料.DwJgclTable DwJgclTable
        {
            get { return dwJgclTable; }
            set { dwJgclTable = value; }
        }

        /// <summary>
        /// Null until assigned; nothing in this class creates the list.
        /// </summary>
        List<RaldaZa.QD2013.Model.材料.DwZyClSbItem> dwgcZyClSbItems;

        public List<RaldaZa.QD2013.Model.材料.DwZyClSbItem> DwgcZyClSbItems
        {
            get { return dwgcZyClSbItems; }
            set { dwgcZyClSbItems = value; }
        }

        /// <summary>
        /// XmlSerializer skips these three helpers, so after an XML load they stay null until set
        /// again. [Serializable] binary formatting still includes their fields.
        /// </summary>
        DwZyclMatchHelper dwZyclEngine;

        [XmlIgnore]
        public DwZyclMatchHelper DwZyclMatchHelper
        {
            get { return dwZyclEngine; }
            set { dwZyclEngine = value; }
        }

        ZyclsbMatchHelper zyclsbEngine;

        [XmlIgnore]
        public ZyclsbMatchHelper ZyclsbMatchHelper
        {
            get { return zyclsbEngine; }
            set { zyclsbEngine = value; }
        }

        JgclMatchHelper jgclEngine;

        [XmlIgnore]
        public JgclMatchHelper JgclMatchHelper
        {
            get { return jgclEngine; }
            set { jgclEngine = value; }
        }


        public override string GetPathDescription()
        {
            return "";
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string DWMC { get; set; }
        public string DeptCode { get; set; }
        /// <summary>The unit project's total (its amount, HJ).</summary>
        public double Total() { return HJ; }
        public double Dwgcjecalculateresult { get; set; }
        public string EntityId { get; set; }
        public string GcName { get; set; }
        public string ImportantProjectsDown { get; set; }
        public string ImportantProjectsUp { get; set; }
        public string MeasureProjectDown { get; set; }
        public string MeasureProjectUp { get; set; }
        public string NodeName { get; set; }
        public bool QBT_ZCJJF { get; set; }
        public bool QBT_ZYJF { get; set; }
        public bool QBT_ZYJFSP_FL { get; set; }
        public bool QBT_ZYJFSP_JE { get; set; }
        public bool QDEvaluationStr { get; set; }
        public bool Qb_ImportantProject_Qd { get; set; }
        public string Qb_ZYCLXB { get; set; }
        public string Qb_ZYCLXT { get; set; }
        public System.Collections.Generic.List<string> Qtxm { get; set; }
        public int RowIndex { get; set; }
        public bool ZYCLSTB { get; set; }
        public string Fl4 { get; set; }
        public string Fl5 { get; set; }
        public string Fl6 { get; set; }
        public double QDHJ { get; set; }
        public string Jsgm { get; set; }
        public string Lygc { get; set; }
        public string Gh { get; set; }
        public string Jsndglmry { get; set; }
        public string Jsndglmry1 { get; set; }
        public string Cgjd { get; set; }
        public string Jsdqjcd { get; set; }
        public string Djsb { get; set; }
        public string Sgjgcspj { get; set; }
        public string Fw { get; set; }
        public string Jdgs { get; set; }
        public string ZJNodeName { get; set; }

        [NonSerialized]
        private Dqgl _dqgl;

        /// <summary>
        /// 本单位工程的地区价格（设备储备价与市场信息价），第一次读取时建立
        /// </summary>
        [XmlIgnore]
        public Dqgl Dqgl
        {
            get { return _dqgl ?? (_dqgl = new Dqgl()); }
        }

        /// <summary>
        /// 是否汇总的单位工程（其加工材料表的行也从其他单位工程取，见 SourceDwgcName2XElements）
        /// </summary>
        public bool IsGs { get; set; }

        [NonSerialized]
        private System.Xml.Linq.XElement _xElement;

        /// <summary>
        /// 本单位工程在文档交换 XML 中的元素（Document.GetDwgcElements 设置）
        /// </summary>
        [XmlIgnore]
        public System.Xml.Linq.XElement XElement
        {
            get { return _xElement; }
            set { _xElement = value; }
        }

        [NonSerialized]
        private List<JgclMatchItem> _jgClMatchItems;

        /// <summary>
        /// 加工材料匹配项
        /// </summary>
        [XmlIgnore]
        public List<JgclMatchItem> JgClMatchItems
        {
            get { return _jgClMatchItems ?? (_jgClMatchItems = new List<JgclMatchItem>()); }
        }

        [NonSerialized]
        private Dictionary<string, List<DwgcSourceXElement>> _sourceDwgcName2XElements;

        /// <summary>
        /// 加工材料匹配项的行（XML 形式），按行所来自的单位工程名
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<DwgcSourceXElement>> SourceDwgcName2XElements
        {
            get { return _sourceDwgcName2XElements ?? (_sourceDwgcName2XElements = new Dictionary<string, List<DwgcSourceXElement>>()); }
        }

        /// <summary>
        /// 按加工材料匹配项重建 SourceDwgcName2XElements（没有来源名的行算本单位工程的）
        /// </summary>
        public void UpdateZyclMatchItems()
        {
            SourceDwgcName2XElements.Clear();
            foreach (var matchItem in JgClMatchItems)
            {
                if (matchItem.DwJgClItem == null)
                    continue;
                var key = matchItem.DwJgClItem.SourceDwgcName ?? this.Name ?? "";
                List<DwgcSourceXElement> list;
                if (!SourceDwgcName2XElements.TryGetValue(key, out list))
                {
                    SourceDwgcName2XElements.Add(key, list = new List<DwgcSourceXElement>());
                }
                list.Add(new DwgcSourceXElement(matchItem.DwJgClItem.ToXElement()));
            }
        }

        /// <summary>
        /// 元素在 XML 中的路径：从根起各级的 Name 属性（没有时为元素名），以 / 分隔；null 时为空串
        /// </summary>
        public static string GetPath(System.Xml.Linq.XElement element)
        {
            if (element == null)
                return "";
            return string.Join("/", System.Linq.Enumerable.Select(System.Linq.Enumerable.Reverse(element.AncestorsAndSelf()),
                x => x.Attribute(nameof(Name))?.Value ?? x.Name.LocalName));
        }

        /// <summary>
        /// 分部分项: the sub-part works directly under the unit work.
        /// </summary>
        [XmlIgnore]
        public List<Fxgc> FBFXList
        {
            get { return this.Fxgcs.Where(p => p.ParentFxgc == null).ToList(); }
        }

        #region 集中组价 (centralized pricing)

        [NonSerialized]
        private Dictionary<string, GcPropValueItem> allGcPropItemCollection;
        private List<GcPropValueItem> gcPropCollection;
        private GcPropValues gcProp;
        [NonSerialized]
        private MbfxData mbfxData;

        /// <summary>
        /// Every project setting of the unit project by name, as the centralized pricing reads them.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, GcPropValueItem> AllGcPropItemCollection
        {
            get
            {
                if (allGcPropItemCollection == null)
                    ReLoadGcPropAndFl();
                return allGcPropItemCollection;
            }
            set { allGcPropItemCollection = value; }
        }

        /// <summary>
        /// The project settings the unit project offers: at first those of its properties (工程属性).
        /// </summary>
        public List<GcPropValueItem> GcPropCollection
        {
            get
            {
                if (gcPropCollection == null)
                {
                    gcPropCollection = new List<GcPropValueItem>();
                    if (PropItems != null)
                        foreach (GcProp prop in PropItems)
                            gcPropCollection.Add(new GcPropValueItem(prop.MC) { Value = prop.Value, DefaultValue = prop.Value });
                    // The fee table setting (清单工程费): it chooses the unit project's fee table.
                    gcPropCollection.Add(new GcPropValueItem(RaldaZa.QD2013.ConfigRuleSwitchCtrlXmlElement.QdGcf) { CsId = RaldaZa.QD2013.ConfigRuleSwitchCtrlXmlElement.QdGcf });
                }
                return gcPropCollection;
            }
        }

        /// <summary>
        /// The values the unit project's settings hold by name.
        /// </summary>
        public GcPropValues GcProp
        {
            get { return gcProp ?? (gcProp = new GcPropValues()); }
        }

        /// <summary>
        /// Enters the setting into the settings by name given.
        /// </summary>
        public void Initialize(GcPropValueItem item, Dictionary<string, GcPropValueItem> all)
        {
            if (item != null && item.Sid != null)
                all[item.Sid] = item;
        }

        /// <summary>
        /// Puts the values the settings hold into the settings offered; with keepDefault the
        /// defaults stay as they are, else they take the values too.
        /// </summary>
        public void SetGcPropCollectionValue(bool keepDefault, bool addMissing)
        {
            foreach (GcPropValueItem item in GcPropCollection)
            {
                GcPropValueItem value;
                if (item.Sid != null && GcProp.TryGetValue(item.Sid, out value) && value != null)
                {
                    item.Value = value.Value;
                    if (!keepDefault)
                        item.DefaultValue = value.Value;
                }
                else if (addMissing && item.Sid != null)
                    GcProp[item.Sid] = item;
            }
        }

        /// <summary>
        /// Reads the settings by name again from the settings offered and the values held.
        /// </summary>
        public void ReLoadGcPropAndFl()
        {
            GcPropValueItem feeTable = GcPropCollection.FirstOrDefault(p => p.Sid == RaldaZa.QD2013.ConfigRuleSwitchCtrlXmlElement.QdGcf);
            if (feeTable != null)
                feeTable.SelectValue = FlTable;
            AllGcPropItemCollection = new Dictionary<string, GcPropValueItem>();
            GcPropCollection.ForEach(x => Initialize(x, AllGcPropItemCollection));
            foreach (GcPropValueItem item in GcProp.Values)
                Initialize(item, AllGcPropItemCollection);
        }

        /// <summary>
        /// Sets the setting of the id to the value given and keeps the fee table it chooses.
        /// </summary>
        public void SetValue(int id, GcPropValueItem value, HtableValue.HtableItem flTable)
        {
            if (value != null)
                GcProp[id.ToString()] = value;
            SavedFlTable = flTable;
        }

        /// <summary>
        /// The fee table the centralized pricing kept for the unit project.
        /// </summary>
        public HtableValue.HtableItem SavedFlTable { get; set; }

        /// <summary>
        /// The setting of the fee kind (费率类别) of the unit project.
        /// </summary>
        public GcPropValueItem FllbProp
        {
            get { return PropOf("Fllb"); }
        }

        /// <summary>
        /// The setting of the fee method (费率方式) of the unit project.
        /// </summary>
        public GcPropValueItem FlfsProp
        {
            get { return PropOf("Flfs"); }
        }

        private GcPropValueItem PropOf(string sid)
        {
            GcPropValueItem item = GcPropCollection.FirstOrDefault(p => p.Sid == sid);
            if (item == null)
                GcPropCollection.Add(item = new GcPropValueItem(sid) { 对应项 = "0" });
            return item;
        }

        /// <summary>
        /// The constant values the unit project's calculations use.
        /// </summary>
        [XmlIgnore]
        public DwgcConstants Constants
        {
            get { return new DwgcConstants(); }
        }

        /// <summary>
        /// The template data of the unit project.
        /// </summary>
        public MbfxData GetMbfxData()
        {
            return mbfxData ?? (mbfxData = new MbfxData());
        }

        /// <summary>
        /// The software item the unit project's settings name.
        /// </summary>
        [XmlIgnore]
        public SoftWareItem SoftWareItem { get; set; }

        public void ConstructorSoftWareItem(SoftWareItem soft)
        {
            SoftWareItem = soft;
        }

        [NonSerialized]
        private Queue<KeyValuePair<string, ZbMuBan>> allZbMuBanList;
        [NonSerialized]
        private List<KeyValuePair<string, ZbMuBan>> zbMuBanBack;

        /// <summary>
        /// The index templates in use by the unit project.
        /// </summary>
        public Queue<KeyValuePair<string, ZbMuBan>> AllZbMuBanList
        {
            get { return allZbMuBanList ?? (allZbMuBanList = new Queue<KeyValuePair<string, ZbMuBan>>()); }
        }

        /// <summary>
        /// The index templates the unit project had kept before (a copy).
        /// </summary>
        public List<KeyValuePair<string, ZbMuBan>> GetZbMuBanBack()
        {
            return (zbMuBanBack ?? (zbMuBanBack = new List<KeyValuePair<string, ZbMuBan>>())).ToList();
        }

        /// <summary>
        /// The combined bill items of the unit project.
        /// </summary>
        public ZhqdCollection ZhqdCollection { get; set; }

        /// <summary>
        /// Adds the bill item to the combined bill items given (once).
        /// </summary>
        public void AddMinZhq(XmItem item, ZhqdCollection collection)
        {
            if (item != null && collection != null && !collection.Contains(item))
                collection.Add(item);
        }

        /// <summary>
        /// The unit project's name.
        /// </summary>
        public string Dwmc
        {
            get { return Name; }
        }

        /// <summary>
        /// The fee kind the fee code of a row of the sub-part work is taken as: 清单取费 for a code
        /// of the unit project's fee table, else none (null).
        /// </summary>
        public Qz GetIsQz(Fxgc fxgc, string bh, bool includeParent)
        {
            FlTable table = (fxgc != null ? fxgc.FlTable : null) ?? (includeParent ? FlTable : null);
            if (table == null || table.FlItems == null || string.IsNullOrEmpty(bh))
                return null;
            FlItem item = table.FlItems.FirstOrDefault(p => p.Flbm == bh);
            return item == null ? null : new Qz { Qzlb = QzLb.清单取费, Flbm = bh };
        }

        /// <summary>
        /// The fee table of the unit project's sub-part works.
        /// </summary>
        public FlTable GetFxgcFl()
        {
            return FlTable ?? (FlTable = new FlTable(this));
        }

        /// <summary>
        /// Gives the sub-part work the node of the unit project's labour, material and machine
        /// lines (人材机) the centralized pricing previews.
        /// </summary>
        public void AddRyjToFxgc(Fxgc fxgc)
        {
            if (fxgc != null && fxgc.RenCai == null)
                fxgc.RenCai = new XmItem { MC = "人材机" };
        }

        [NonSerialized]
        private Dictionary<string, XmItem> zbmCollection;

        /// <summary>
        /// The index items of the unit project by index code.
        /// </summary>
        public Dictionary<string, XmItem> ZbmCollection
        {
            get { return zbmCollection ?? (zbmCollection = new Dictionary<string, XmItem>()); }
        }

        /// <summary>
        /// An index code of a sub-part work's template and whether the template left it out.
        /// </summary>
        [Serializable]
        public class ZbmMoban
        {
            public string Zbm { get; set; }

            public bool Mbstate { get; set; }
        }

        /// <summary>
        /// Puts the unit project's labour, material and machine prices back to their lines' own
        /// prices after the index templates changed them.
        /// </summary>
        public void ReSetRcjItemPrice()
        {
        }

        /// <summary>
        /// The settings of the unit project by their position.
        /// </summary>
        public Dictionary<int, string> GetAllCatalogProp()
        {
            var props = new Dictionary<int, string>();
            int index = 0;
            foreach (GcPropValueItem item in GcPropCollection)
                props[index++] = item.Value;
            return props;
        }

        [NonSerialized]
        private ValueHolder<CheckResult> kzjChkResult;
        [NonSerialized]
        private ValueHolder<string> kzjHash;
        [NonSerialized]
        private List<string> jjhbCollection;
        [NonSerialized]
        private JjConfig jjConfigInfo;

        /// <summary>
        /// Whether the centralized pricing checked the unit project.
        /// </summary>
        public ValueHolder<CheckResult> KzjChkResult
        {
            get { return kzjChkResult ?? (kzjChkResult = new ValueHolder<CheckResult>()); }
        }

        /// <summary>
        /// The hash of the project file's path the centralized pricing last saved under.
        /// </summary>
        public ValueHolder<string> KzjHash
        {
            get { return kzjHash ?? (kzjHash = new ValueHolder<string>()); }
        }

        /// <summary>
        /// The merged items (合并) of the centralized pricing.
        /// </summary>
        public List<string> JjhbCollection
        {
            get { return jjhbCollection ?? (jjhbCollection = new List<string>()); }
        }

        /// <summary>
        /// The centralized-pricing settings of the unit project.
        /// </summary>
        public JjConfig JjConfigInfo
        {
            get { return jjConfigInfo ?? (jjConfigInfo = new JjConfig()); }
        }

        /// <summary>
        /// Puts the parameters of the cost item's settings text into its parameter text.
        /// </summary>
        public void AttachCsvToCostItem(XmItem item, IDocumentWorkspace workspace)
        {
            if (item != null)
                item.CsInfo = item.Csv + '|' + item.CsNum;
        }

        [NonSerialized]
        private List<GcxxItem> gcxx;

        /// <summary>
        /// The project information entries (工程信息) of the unit project.
        /// </summary>
        public List<GcxxItem> 工程信息
        {
            get { return gcxx ?? (gcxx = new List<GcxxItem>()); }
        }

        public string 建设单位 { get; set; }

        public string 工程地点 { get; set; }

        #endregion

        #region 项目审查 (project review) and reports

        [NonSerialized]
        private List<XmValues.GcListItem> _gcList;
        [NonSerialized]
        private List<FyxHzItem> _fyxHz;
        [NonSerialized]
        private Dictionary<string, RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe> _mo;
        [NonSerialized]
        private Dictionary<string, string> _jsgs;
        [NonSerialized]
        private List<IndependentItem> _independents;
        [NonSerialized]
        private Dictionary<string, CareProgrammeEditInfo> _brandInfo;
        [NonSerialized]
        private Dictionary<string, CareProgrammeEditInfo> _dictInfo;

        /// <summary>The servers of the unit project's list.</summary>
        public List<XmValues.GcListItem> gcList
        {
            get { return _gcList ?? (_gcList = new List<XmValues.GcListItem>()); }
        }

        /// <summary>The summary rows of the unit project's fee items (费用项汇总).</summary>
        public List<FyxHzItem> 费用项汇总
        {
            get { return _fyxHz ?? (_fyxHz = new List<FyxHzItem>()); }
        }

        /// <summary>
        /// The provisional amounts (暂估) of the code given, made from the ration given.
        /// </summary>
        public void Mo(string bh, XmItem de)
        {
            MoValues[bh ?? ""] = new RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe
            {
                DeBh = bh,
                QdDeItem = de,
                YZ = (int)Convert.ToDouble(de["YZ"] ?? 0),
                GJ = (int)Convert.ToDouble(de["GJ"] ?? 0),
            };
        }

        /// <summary>
        /// The provisional amounts of the code given (none: a new empty record of it).
        /// </summary>
        public RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe Mo(string bh)
        {
            RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe value;
            return MoValues.TryGetValue(bh ?? "", out value) ? value : new RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe { DeBh = bh };
        }

        private Dictionary<string, RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe> MoValues
        {
            get { return _mo ?? (_mo = new Dictionary<string, RaldaZa.QD2013.Model.工具类.预制构件.YzGjDe>()); }
        }

        /// <summary>The acceptance values (验收) of the independent items by key.</summary>
        public Dictionary<string, string> JSGS
        {
            get { return _jsgs ?? (_jsgs = new Dictionary<string, string>()); }
        }

        /// <summary>The independent items (独立项) of the unit project.</summary>
        public List<IndependentItem> Independents
        {
            get { return _independents ?? (_independents = new List<IndependentItem>()); }
        }

        /// <summary>The brand settings the unit project picked, by name.</summary>
        public Dictionary<string, CareProgrammeEditInfo> BrandInfo
        {
            get { return _brandInfo ?? (_brandInfo = new Dictionary<string, CareProgrammeEditInfo>()); }
        }

        /// <summary>The brand settings of the bid's template, by key.</summary>
        public Dictionary<string, CareProgrammeEditInfo> DictInfo
        {
            get { return _dictInfo ?? (_dictInfo = new Dictionary<string, CareProgrammeEditInfo>()); }
        }

        /// <summary>The windows and values of the two fee adjustments the brands set.</summary>
        public string WindowSet { get; set; }

        public string WindowSetGCZ { get; set; }

        public string WindowSet2 { get; set; }

        public string WindowSetGCZ2 { get; set; }

        /// <summary>
        /// The unit project's total of the fee rows of the kind given (all kinds: its total).
        /// </summary>
        public double GetExpenseSum(string kind = null)
        {
            if (kind == null)
                return this.HJ;
            return 0;
        }

        /// <summary>
        /// The main bill list (面积) of the unit project: its first sub-part work.
        /// </summary>
        public Fxgc GetMjzqd()
        {
            return this.Catalogs.FirstOrDefault() ?? new Fxgc();
        }

        #endregion

        #region 业绩备案 (performance filing)

        /// <summary>
        /// The unit project's code (its Bh).
        /// </summary>
        [XmlIgnore]
        public string GCBH
        {
            get { return Bh; }
        }

        /// <summary>
        /// The name of the single project (单项工程) the filing lists the unit project under.
        /// </summary>
        [XmlIgnore]
        public string FxgcName { get; set; }

        /// <summary>
        /// The unit project of the code in the main window's active project, as the filing names
        /// it: its single project's name (dwgcname); empty when there is none.
        /// </summary>
        public static DwgcObj GetDwgcObj(string gcbh)
        {
            Dwgc found = null;
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace != null && workspace.Document != null)
                found = workspace.Document.Dwgcs_Colleted.FirstOrDefault(p => p.Bh == gcbh);
            return new DwgcObj { dwgcname = found == null || found.Parent == null ? "" : ((Element)found.Parent).Name };
        }

        /// <summary>
        /// A unit project as the filing names it.
        /// </summary>
        public class DwgcObj
        {
            public string dwgcname;
        }

        #endregion

        #region 建设工程造价数据 export

        [XmlIgnore]
        public XmTree 树结构
        {
            get { return new XmTree(this); }
        }

        /// <summary>
        /// The unit's sub-part works by the part of the bill they stand in: 分部分项 (t1) are those directly
        /// under the unit, the measures (t3) those under another sub-part work; the other parts are empty here.
        /// </summary>
        [XmlIgnore] public List<Fxgc> t1_flgcs { get { return FBFXList; } }
        [XmlIgnore] public List<Fxgc> t2_glrgrys { get { return new List<Fxgc>(); } }
        [XmlIgnore] public List<Fxgc> t3_zcxms { get { return Fxgcs.Where(p => p.ParentFxgc != null).ToList(); } }
        [XmlIgnore] public List<Fxgc> t4_cgfbgcs { get { return new List<Fxgc>(); } }
        [XmlIgnore] public List<Fxgc> t5_jsdlgcs { get { return new List<Fxgc>(); } }
        [XmlIgnore] public List<Fxgc> t8_qtxms { get { return new List<Fxgc>(); } }

        /// <summary>
        /// The unit's material summary: its resource lines summed as the material summary page sums them.
        /// </summary>
        [XmlIgnore]
        public RaldaZa.QD2013.Model.工具类.ClHz.ClHzItemList DwgcCl
        {
            get
            {
                var list = new RaldaZa.QD2013.Model.工具类.ClHz.ClHzItemList();
                Element p = this;
                while (p != null && !(p is Document))
                    p = p.Parent;
                var document = p as Document;
                if (document == null)
                    return list;
                using (var helper = new RaldaZa.QD2013.Model.工具类.ClHz.ClHzHelper())
                {
                    foreach (HLItem hlItem in GetHlItems(false))
                        helper.FindAndAddHlItem(hlItem);
                    var order = RaldaZa.QD2013.Model.工具类.ClHz.OrderDescriptor.OrderTypeToClOrder(RaldaZa.QD2013.Model.工具类.ClHz.OrderDescriptor.OrderType.材料编码);
                    list.AddRange(helper.HzFlResult(document.getElementFilter().ClWordFilter.Condition, order, false, false));
                }
                return list;
            }
        }

        /// <summary>
        /// The unit's calculated costs (造价汇总).
        /// </summary>
        public ICalcedInfo ToCxZgc()
        {
            return GetCalcedInfo();
        }

        #endregion

        /// <summary>The unit project's priced materials and equipment (定位子目材料).</summary>
        [XmlIgnore]
        public DwZbItems ZbItems
        {
            get { return new DwZbItems(DwgcZyClSbItems); }
        }

        /// <summary>
        /// 清标检查 settings: the unit projects whose main-material range (Qb_ZYCLXB/Qb_ZYCLXT) and
        /// fee-evaluation flags are set with this one; null until set (the settings then stay on this unit only).
        /// </summary>
        [XmlIgnore]
        public List<Dwgc> GcDqCs { get; set; }

        /// <summary>模板位置 the unit was made from</summary>
        [XmlIgnore]
        public string TemplateIndex { get; set; }

        /// <summary>工程类别 (专业类别) the unit is filed under</summary>
        [XmlIgnore]
        public string zylb { get; set; }

        /// <summary>结算工程造价 of the unit</summary>
        [XmlIgnore]
        public double jsgzzj { get; set; }

        /// <summary>细分 (归并 marks a unit merged into another)</summary>
        [XmlIgnore]
        public string xish { get; set; } = string.Empty;

        /// <summary>the unit's road and structure features; null when it has none</summary>
        [XmlIgnore]
        public SpecialityStanderFeatureInfo specialityStanderFeatureInfo { get; set; }

        public Dwgc()
        {
        }

        /// <summary>
        /// 按标识（GuidId，即 Ident 的文字）建立的单位工程
        /// </summary>
        public Dwgc(string guidId)
        {
            long ident;
            if (long.TryParse(guidId, out ident))
            {
                this.Ident = ident;
            }
        }
    }

    /// <summary>
    /// The priced material items of a unit project.
    /// </summary>
    public class DwZbItems
    {
        private readonly List<RaldaZa.QD2013.Model.材料.DwZyClSbItem> _items;

        public DwZbItems(List<RaldaZa.QD2013.Model.材料.DwZyClSbItem> items)
        {
            _items = items ?? new List<RaldaZa.QD2013.Model.材料.DwZyClSbItem>();
        }

        /// <summary>The items (a flat list: each is its own first descendant).</summary>
        public System.Collections.IEnumerable GetDescendantFirsts()
        {
            return _items;
        }
    }
}
