using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;
using System;
using System.Collections.Generic;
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
    }
}
