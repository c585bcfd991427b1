namespace QB.Model.FJ
{
    using System.Xml.Serialization;

    /// <summary>费用项目组成: a fee component under FYXM; its figures stand on the nested FYXMZC element.</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FYXMZC
    {
        [XmlElement("FYXMZC")]
        public FYXMZC FYXMZC1 { get; set; }

        /// <summary>编号; entries without one are skipped.</summary>
        [XmlAttribute()]
        public string BH { get; set; }

        /// <summary>费用</summary>
        [XmlAttribute()]
        public decimal FY { get; set; }

        /// <summary>计算基础</summary>
        [XmlAttribute()]
        public string JSJC { get; set; }

        /// <summary>计算说明</summary>
        [XmlAttribute()]
        public string JSSM { get; set; }
    }
}
