#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class JSDW
    {
        
        private string zBRField;
        
        private string zBRDBField;
        
        private string fBRField;
        
        private string fBRDBField;
        
        private string gCZJZXRField;
        
        private string zJZXRDBField;
        
        private string zJGCSField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBR
        {
            get
            {
                return this.zBRField;
            }
            set
            {
                this.zBRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBRDB
        {
            get
            {
                return this.zBRDBField;
            }
            set
            {
                this.zBRDBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FBR
        {
            get
            {
                return this.fBRField;
            }
            set
            {
                this.fBRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FBRDB
        {
            get
            {
                return this.fBRDBField;
            }
            set
            {
                this.fBRDBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GCZJZXR
        {
            get
            {
                return this.gCZJZXRField;
            }
            set
            {
                this.gCZJZXRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZJZXRDB
        {
            get
            {
                return this.zJZXRDBField;
            }
            set
            {
                this.zJZXRDBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZJGCS
        {
            get
            {
                return this.zJGCSField;
            }
            set
            {
                this.zJGCSField = value;
            }
        }
    }
}

#pragma warning restore 1591
