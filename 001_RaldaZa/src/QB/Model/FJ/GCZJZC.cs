#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class GCZJZC
    {
        
        private DXGC[] dXGCField;
        
        private decimal zBKZJField;
        
        private decimal tBZJField;
        
        private decimal hTZJField;
        
        private decimal sSJSJField;
        
        private decimal sDJSJField;
        
        private decimal gCZJField;
        
        private decimal zBJGCLFField;
        
        private decimal tBJGCLFField;
        
        private decimal hTJGCLFField;
        
        private decimal jSJGCLFField;
        
        private string tZSYField;
        
        [System.Xml.Serialization.XmlElementAttribute("DXGC")]
        public DXGC[] DXGC
        {
            get
            {
                return this.dXGCField;
            }
            set
            {
                this.dXGCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZBKZJ
        {
            get
            {
                return this.zBKZJField;
            }
            set
            {
                this.zBKZJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TBZJ
        {
            get
            {
                return this.tBZJField;
            }
            set
            {
                this.tBZJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal HTZJ
        {
            get
            {
                return this.hTZJField;
            }
            set
            {
                this.hTZJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SSJSJ
        {
            get
            {
                return this.sSJSJField;
            }
            set
            {
                this.sSJSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SDJSJ
        {
            get
            {
                return this.sDJSJField;
            }
            set
            {
                this.sDJSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal GCZJ
        {
            get
            {
                return this.gCZJField;
            }
            set
            {
                this.gCZJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZBJGCLF
        {
            get
            {
                return this.zBJGCLFField;
            }
            set
            {
                this.zBJGCLFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TBJGCLF
        {
            get
            {
                return this.tBJGCLFField;
            }
            set
            {
                this.tBJGCLFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal HTJGCLF
        {
            get
            {
                return this.hTJGCLFField;
            }
            set
            {
                this.hTJGCLFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JSJGCLF
        {
            get
            {
                return this.jSJGCLFField;
            }
            set
            {
                this.jSJGCLFField = value;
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
