#pragma warning disable 1591

namespace QB.Model.FJ {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FYXM
    {
        
        private FYXM[] fYXM1Field;
        
        private FYXMZC[] fYXMZCField;
        
        private string xhField;
        
        private string xMMCField;
        
        private decimal flField;
        
        private decimal jeField;
        
        private string jSBFField;
        
        private decimal aQWMFField;
        
        [System.Xml.Serialization.XmlElementAttribute("FYXM")]
        public FYXM[] FYXM1
        {
            get
            {
                return this.fYXM1Field;
            }
            set
            {
                this.fYXM1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FYXMZC")]
        public FYXMZC[] FYXMZC
        {
            get
            {
                return this.fYXMZCField;
            }
            set
            {
                this.fYXMZCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH
        {
            get
            {
                return this.xhField;
            }
            set
            {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC
        {
            get
            {
                return this.xMMCField;
            }
            set
            {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FL
        {
            get
            {
                return this.flField;
            }
            set
            {
                this.flField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE
        {
            get
            {
                return this.jeField;
            }
            set
            {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JSBF
        {
            get
            {
                return this.jSBFField;
            }
            set
            {
                this.jSBFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal AQWMF
        {
            get
            {
                return this.aQWMFField;
            }
            set
            {
                this.aQWMFField = value;
            }
        }
    }
}

#pragma warning restore 1591
