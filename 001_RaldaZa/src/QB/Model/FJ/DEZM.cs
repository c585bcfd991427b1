namespace QB.Model.FJ
{
    using System.Xml.Serialization;

    /// <summary>定额子目: a ration row under QDXM / FBGC.</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class DEZM
    {
        /// <summary>定额编码</summary>
        [XmlAttribute()]
        public string DEBM { get; set; }

        /// <summary>定额名称</summary>
        [XmlAttribute()]
        public string DEMC { get; set; }

        /// <summary>计量单位</summary>
        [XmlAttribute()]
        public string JLDW { get; set; }

        /// <summary>工程数量</summary>
        [XmlAttribute()]
        public decimal GCSL { get; set; }

        /// <summary>综合单价</summary>
        [XmlAttribute()]
        public decimal ZHDJ { get; set; }

        /// <summary>合价</summary>
        [XmlAttribute()]
        public decimal HJ { get; set; }
    }
}
