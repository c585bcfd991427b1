#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class TZXM
    {
        
        private string tZBMField;
        
        private string tZMCField;
        
        private string tZNRField;
        
        private string tZSYField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZBM
        {
            get
            {
                return this.tZBMField;
            }
            set
            {
                this.tZBMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZMC
        {
            get
            {
                return this.tZMCField;
            }
            set
            {
                this.tZMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZNR
        {
            get
            {
                return this.tZNRField;
            }
            set
            {
                this.tZNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZSY
        {
            get
            {
                return this.tZSYField;
            }
            set
            {
                this.tZSYField = value;
            }
        }
    }
}

#pragma warning restore 1591
