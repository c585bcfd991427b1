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

        /// <summary>项目单价(送审)－人工费</summary>
        [XmlAttribute()]
        public decimal XMDJF_RGF { get; set; }

        /// <summary>项目单价(审核)－人工费</summary>
        [XmlAttribute()]
        public decimal XMDJS_RGF { get; set; }

        /// <summary>增值税率</summary>
        [XmlAttribute()]
        public decimal ZZSL { get; set; }

        /// <summary>单位工程名称</summary>
        [XmlAttribute()]
        public string DWGCMC { get; set; }

        /// <summary>分部工程: the unit's bill sections, each holding its QDXM rows.</summary>
        [XmlElement("FBGC")]
        public FBGC[] FBGC { get; set; }

        /// <summary>主要材料设备: the unit's main materials (ZYCL), equipment (ZYSB) and machines (ZYJX).</summary>
        [XmlElement("ZYCLSB")]
        public ZYCLSB ZYCLSB { get; set; }
    }
}
