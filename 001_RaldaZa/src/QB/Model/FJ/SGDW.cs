#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class SGDW
    {
        
        private string tBRField;
        
        private string tBRDBField;
        
        private string cBRField;
        
        private string cBRDBField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TBR
        {
            get
            {
                return this.tBRField;
            }
            set
            {
                this.tBRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TBRDB
        {
            get
            {
                return this.tBRDBField;
            }
            set
            {
                this.tBRDBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CBR
        {
            get
            {
                return this.cBRField;
            }
            set
            {
                this.cBRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CBRDB
        {
            get
            {
                return this.cBRDBField;
            }
            set
            {
                this.cBRDBField = value;
            }
        }
    }
}

#pragma warning restore 1591
