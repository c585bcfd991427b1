namespace QB.Model.FJ
{
    using System.Xml.Serialization;

    /// <summary>单位工程: a unit project of the exchange file (GCZJWJ/DWGC).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class DWGC
    {
        [XmlElement("FYXM")]
        public FYXM[] FYXM { get; set; }

        [XmlAttribute()]
        public string BH { get; set; }

        /// <summary>规格系数</summary>
        [XmlAttribute()]
        public decimal GGXS { get; set; }

        /// <summary>单位数</summary>
        [XmlAttribute()]
        public decimal DWS { get; set; }
    }
}
