#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class JGXXML
    {
        
        private string jGXXMCField;
        
        private string jGXXSYField;
        
        private string bzField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGXXMC
        {
            get
            {
                return this.jGXXMCField;
            }
            set
            {
                this.jGXXMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGXXSY
        {
            get
            {
                return this.jGXXSYField;
            }
            set
            {
                this.jGXXSYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZ
        {
            get
            {
                return this.bzField;
            }
            set
            {
                this.bzField = value;
            }
        }
    }
}

#pragma warning restore 1591
