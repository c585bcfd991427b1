namespace QB.Model.FJ
{
    using System.Xml.Serialization;
    using QB.Core.Dto;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class JXXX : QB.Core.Dto.IRawClData, ICanSetZY
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DWGC DWGC { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Type Type
        {
            get { return GetType(); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        string QB.Core.Dto.IRawClData.SQDJ
        {
            get { return SQDJ.ToString(); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        string QB.Core.Dto.IRawClData.SHDJ
        {
            get { return SHDJ.ToString(); }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsZY
        {
            get { return false; }
        }

        public string LB
        {
            get { return "机械"; }
        }

        public bool CanSetZY()
        {
            return false;
        }

        public void SetZY(bool isZY)
        {
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BH { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGBM { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GG { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DW { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SL { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQDJ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZZSL { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHDJ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQHJ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHHJ { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGLY { get; set; }
    }
}
