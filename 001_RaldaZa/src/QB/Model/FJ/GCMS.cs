#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class GCMS
    {
        
        private JSDW jSDWField;
        
        private SGDW sGDWField;
        
        private ZSM zSMField;
        
        public JSDW JSDW
        {
            get
            {
                return this.jSDWField;
            }
            set
            {
                this.jSDWField = value;
            }
        }
        
        public SGDW SGDW
        {
            get
            {
                return this.sGDWField;
            }
            set
            {
                this.sGDWField = value;
            }
        }
        
        public ZSM ZSM
        {
            get
            {
                return this.zSMField;
            }
            set
            {
                this.zSMField = value;
            }
        }
    }
}

#pragma warning restore 1591
