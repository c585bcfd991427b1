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
    public class Dwgc : GcCatalog<Fxgc>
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
        public double Dwgcjecalculateresult { get; set; }
        public string EntityId { get; set; }
        public string GcName { get; set; }
        public double HJ { get; set; }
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
    }
}
