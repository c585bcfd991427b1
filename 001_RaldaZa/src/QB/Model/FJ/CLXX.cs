/*
 * XML-mapped material row: every property becomes an attribute of the element, with decimals and
 * the bool in XmlSerializer's text forms; an absent decimal attribute reads as 0.
 */
namespace QB.Model.FJ
{
    using System.Xml.Serialization;

    /// <summary>材料信息: a material row (CLXX element).</summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class CLXX
    {
        /// <summary>
        /// The four text attributes are left out of the output when null. SHDJ is text, so it can
        /// hold an empty value, which a decimal attribute could not parse.
        /// </summary>
        [XmlAttribute()]
        public string BH { get; set; }

        [XmlAttribute()]
        public string MC { get; set; }

        [XmlAttribute()]
        public string GG { get; set; }

        [XmlAttribute()]
        public string DW { get; set; }

        /// <summary>数量</summary>
        [XmlAttribute()]
        public decimal SL { get; set; }

        /// <summary>送审单价</summary>
        [XmlAttribute()]
        public decimal SQDJ { get; set; }

        /// <summary>审核单价; empty when not reviewed.</summary>
        [XmlAttribute()]
        public string SHDJ { get; set; }

        /// <summary>是否暂估</summary>
        [XmlAttribute()]
        public bool IsZG { get; set; }
    }
}
