#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class GDWJ
    {
        
        private string wJMField;
        
        private string bzField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WJM
        {
            get
            {
                return this.wJMField;
            }
            set
            {
                this.wJMField = value;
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
