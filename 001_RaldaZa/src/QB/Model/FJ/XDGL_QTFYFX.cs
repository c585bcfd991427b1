namespace QB.Model.FJ
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class DJCS {
        
        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("QDXM", typeof(QDXM))]
        [System.Xml.Serialization.XmlElementAttribute("DEZM", typeof(DEZM))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ZJCSXM {
        private string xhField;

        private string xMMCField;

        private string jSSField;

        private decimal jSJCField;

        private decimal flField;

        private decimal jeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JSS {
            get {
                return this.jSSField;
            }
            set {
                this.jSSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JSJC {
            get {
                return this.jSJCField;
            }
            set {
                this.jSJCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FL {
            get {
                return this.flField;
            }
            set {
                this.flField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QTXM {
        
        private QTXMFZC[] qTXMFHZField;
        
        private ZLJEZC[] zLJEField;
        
        private ZYZGJZC[] zYZGJField;

        private ZCBFLB[] zCBFField;

        private YZGCZJF yZGCZJFField;

        private SDDEGQZJF sDDEGQZJFField;

        private YCJKXTZLF yCJKXTZLFField;

        private FBRJCF fBRJCFField;

        private GCZYCBPWF gCZYCBPWFField;

        private ZTSNF zTSNFField;

        private QTBT[] qTBTField;

        [System.Xml.Serialization.XmlArrayItemAttribute("QTXMFZC", IsNullable=false)]
        public QTXMFZC[] QTXMFHZ {
            get {
                return this.qTXMFHZField;
            }
            set {
                this.qTXMFHZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ZLJEZC", IsNullable=false)]
        public ZLJEZC[] ZLJE {
            get {
                return this.zLJEField;
            }
            set {
                this.zLJEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ZYZGJZC", IsNullable=false)]
        public ZYZGJZC[] ZYZGJ {
            get {
                return this.zYZGJField;
            }
            set {
                this.zYZGJField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("ZCBFLB", IsNullable=false)]
        public ZCBFLB[] ZCBF {
            get {
                return this.zCBFField;
            }
            set {
                this.zCBFField = value;
            }
        }
        
        public YZGCZJF YZGCZJF {
            get {
                return this.yZGCZJFField;
            }
            set {
                this.yZGCZJFField = value;
            }
        }
        
        public SDDEGQZJF SDDEGQZJF {
            get {
                return this.sDDEGQZJFField;
            }
            set {
                this.sDDEGQZJFField = value;
            }
        }
        
        public YCJKXTZLF YCJKXTZLF {
            get {
                return this.yCJKXTZLFField;
            }
            set {
                this.yCJKXTZLFField = value;
            }
        }
        
        public FBRJCF FBRJCF {
            get {
                return this.fBRJCFField;
            }
            set {
                this.fBRJCFField = value;
            }
        }
        
        public GCZYCBPWF GCZYCBPWF {
            get {
                return this.gCZYCBPWFField;
            }
            set {
                this.gCZYCBPWFField = value;
            }
        }
        
        public ZTSNF ZTSNF {
            get {
                return this.zTSNFField;
            }
            set {
                this.zTSNFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("QTBT")]
        public QTBT[] QTBT {
            get {
                return this.qTBTField;
            }
            set {
                this.qTBTField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class QTXMFZC {
        private string xhField;
        
        private string xMMCField;
        
        private decimal jeField;
        
        private string bzField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZ {
            get {
                return this.bzField;
            }
            set {
                this.bzField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ZLJEZC {
        private string xhField;
        
        private string xMMCField;
        
        private decimal jeField;
        
        private string bzField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZ {
            get {
                return this.bzField;
            }
            set {
                this.bzField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ZYZGJZC {
        private string xhField;
        
        private string xMMCField;
        
        private decimal jeField;
        
        private string bzField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZ {
            get {
                return this.bzField;
            }
            set {
                this.bzField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ZCBFLB {
        
        private ZCBFXX[] zCBFXXField;
        
        private string xhField;
        
        private string xMMCField;
        
        private decimal jSJCField;
        
        private bool jSJCFieldSpecified;
        
        private decimal flField;
        
        private bool flFieldSpecified;
        
        private decimal jeField;
        
        private bool jeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("ZCBFXX")]
        public ZCBFXX[] ZCBFXX {
            get {
                return this.zCBFXXField;
            }
            set {
                this.zCBFXXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JSJC {
            get {
                return this.jSJCField;
            }
            set {
                this.jSJCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JSJCSpecified {
            get {
                return this.jSJCFieldSpecified;
            }
            set {
                this.jSJCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FL {
            get {
                return this.flField;
            }
            set {
                this.flField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FLSpecified {
            get {
                return this.flFieldSpecified;
            }
            set {
                this.flFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JESpecified {
            get {
                return this.jeFieldSpecified;
            }
            set {
                this.jeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ZCBFXX {
        private string xhField;
        
        private string xMMCField;
        
        private decimal jSJCField;
        
        private bool jSJCFieldSpecified;
        
        private decimal flField;
        
        private bool flFieldSpecified;
        
        private decimal jeField;
        
        private bool jeFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XH {
            get {
                return this.xhField;
            }
            set {
                this.xhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JSJC {
            get {
                return this.jSJCField;
            }
            set {
                this.jSJCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JSJCSpecified {
            get {
                return this.jSJCFieldSpecified;
            }
            set {
                this.jSJCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FL {
            get {
                return this.flField;
            }
            set {
                this.flField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FLSpecified {
            get {
                return this.flFieldSpecified;
            }
            set {
                this.flFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JESpecified {
            get {
                return this.jeFieldSpecified;
            }
            set {
                this.jeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class YZGCZJF {
        
        private string xMMCField;
        
        private decimal jSJCField;
        
        private decimal flField;
        
        private decimal jeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JSJC {
            get {
                return this.jSJCField;
            }
            set {
                this.jSJCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FL {
            get {
                return this.flField;
            }
            set {
                this.flField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JE {
            get {
                return this.jeField;
            }
            set {
                this.jeField = value;
            }
        }
    }
}
