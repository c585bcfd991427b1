#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZSM
    {
        
        private string nrField;
        
        private JGXXML[] jGXXField;
        
        private GDWJ[] jJGDField;
        
        private TZXM[] gCTZField;
        
        public string NR
        {
            get
            {
                return this.nrField;
            }
            set
            {
                this.nrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("JGXXML", IsNullable=false)]
        public JGXXML[] JGXX
        {
            get
            {
                return this.jGXXField;
            }
            set
            {
                this.jGXXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("GDWJ", IsNullable=false)]
        public GDWJ[] JJGD
        {
            get
            {
                return this.jJGDField;
            }
            set
            {
                this.jJGDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TZXM", IsNullable=false)]
        public TZXM[] GCTZ
        {
            get
            {
                return this.gCTZField;
            }
            set
            {
                this.gCTZField = value;
            }
        }
    }
}

#pragma warning restore 1591
