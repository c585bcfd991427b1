namespace QB.Model.FJ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("JGCLXX", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class JGCLXX {
        
        private string xhField;
        
        private string bhField;
        
        private string jGBMField;
        
        private string mcField;
        
        private string ggField;
        
        private string dwField;
        
        private decimal slField;
        
        private decimal sQDJField;
        
        private decimal zZSLField;
        
        private decimal sHDJField;
        
        private decimal sQHJField;
        
        private decimal sHHJField;
        
        private string zLDJField;
        
        private string gYSJField;
        
        private string sDDDField;
        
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
        public string BH {
            get {
                return this.bhField;
            }
            set {
                this.bhField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGBM {
            get {
                return this.jGBMField;
            }
            set {
                this.jGBMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC {
            get {
                return this.mcField;
            }
            set {
                this.mcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GG {
            get {
                return this.ggField;
            }
            set {
                this.ggField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DW {
            get {
                return this.dwField;
            }
            set {
                this.dwField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SL {
            get {
                return this.slField;
            }
            set {
                this.slField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZZSL {
            get {
                return this.zZSLField;
            }
            set {
                this.zZSLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQDJ {
            get {
                return this.sQDJField;
            }
            set {
                this.sQDJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHDJ {
            get {
                return this.sHDJField;
            }
            set {
                this.sHDJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQHJ {
            get {
                return this.sQHJField;
            }
            set {
                this.sQHJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHHJ {
            get {
                return this.sHHJField;
            }
            set {
                this.sHHJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZLDJ {
            get {
                return this.zLDJField;
            }
            set {
                this.zLDJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GYSJ {
            get {
                return this.gYSJField;
            }
            set {
                this.gYSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SDDD {
            get {
                return this.sDDDField;
            }
            set {
                this.sDDDField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZYCLSB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZYCLSB {
        
        private CLXX[] zYCLField;
        
        private SBXX[] zYSBField;
        
        private JXXX[] zYJXField;
        
        private decimal lJBLField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CLXX", IsNullable=false)]
        public CLXX[] ZYCL {
            get {
                return this.zYCLField;
            }
            set {
                this.zYCLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SBXX", IsNullable=false)]
        public SBXX[] ZYSB {
            get {
                return this.zYSBField;
            }
            set {
                this.zYSBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("JXXX", IsNullable=false)]
        public JXXX[] ZYJX {
            get {
                return this.zYJXField;
            }
            set {
                this.zYJXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LJBL {
            get {
                return this.lJBLField;
            }
            set {
                this.lJBLField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("GLJHZ", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class GLJHZ {
        
        private RGXX[] rgField;
        
        private CLXX[] clField;
        
        private JXXX[] jxField;
        
        private SBXX[] sbField;
        
        private YZGJGLJXX[] yZGJGLJField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RGXX", IsNullable=false)]
        public RGXX[] RG {
            get {
                return this.rgField;
            }
            set {
                this.rgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CLXX", IsNullable=false)]
        public CLXX[] CL {
            get {
                return this.clField;
            }
            set {
                this.clField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("JXXX", IsNullable=false)]
        public JXXX[] JX {
            get {
                return this.jxField;
            }
            set {
                this.jxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SBXX", IsNullable=false)]
        public SBXX[] SB {
            get {
                return this.sbField;
            }
            set {
                this.sbField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("YZGJGLJXX", IsNullable=false)]
        public YZGJGLJXX[] YZGJGLJ {
            get {
                return this.yZGJGLJField;
            }
            set {
                this.yZGJGLJField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("GCZJZB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class GCZJZB {
        
        private ZJZB zJZBField;
        
        private ZYGCZB[] zYGCZBField;
        
        public ZJZB ZJZB {
            get {
                return this.zJZBField;
            }
            set {
                this.zJZBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ZYGCZB")]
        public ZYGCZB[] ZYGCZB {
            get {
                return this.zYGCZBField;
            }
            set {
                this.zYGCZBField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZJZB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZJZB {
        
        private ZJFYZBXM[] zJFYZBField;
        
        private FBFXZB fBFXZBField;
        
        private string gCZJField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ZJFYZBXM", IsNullable=false)]
        public ZJFYZBXM[] ZJFYZB {
            get {
                return this.zJFYZBField;
            }
            set {
                this.zJFYZBField = value;
            }
        }
        
        public FBFXZB FBFXZB {
            get {
                return this.fBFXZBField;
            }
            set {
                this.fBFXZBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GCZJ {
            get {
                return this.gCZJField;
            }
            set {
                this.gCZJField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZJFYZBXM", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZJFYZBXM {
        
        private DWZJZB dWZJZBField;
        
        private ZZJBL zZJBLField;
        
        private string xMMCField;
        
        private decimal jeField;
        
        public DWZJZB DWZJZB {
            get {
                return this.dWZJZBField;
            }
            set {
                this.dWZJZBField = value;
            }
        }
        
        public ZZJBL ZZJBL {
            get {
                return this.zZJBLField;
            }
            set {
                this.zZJBLField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("DWZJZB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class DWZJZB {
        
        private ZCMX[] zCMXField;
        
        private decimal zBSZField;
        
        [System.Xml.Serialization.XmlElementAttribute("ZCMX")]
        public ZCMX[] ZCMX {
            get {
                return this.zCMXField;
            }
            set {
                this.zCMXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZBSZ {
            get {
                return this.zBSZField;
            }
            set {
                this.zBSZField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZZJBL", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZZJBL {
        
        private ZCMX[] zCMXField;
        
        private decimal zBSZField;
        
        [System.Xml.Serialization.XmlElementAttribute("ZCMX")]
        public ZCMX[] ZCMX {
            get {
                return this.zCMXField;
            }
            set {
                this.zCMXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZBSZ {
            get {
                return this.zBSZField;
            }
            set {
                this.zBSZField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZCMX", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZCMX {
        
        private string xMMCField;
        
        private decimal zBSZField;
        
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
        public decimal ZBSZ {
            get {
                return this.zBSZField;
            }
            set {
                this.zBSZField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("FBFXZB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class FBFXZB {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("ZBFLLB", typeof(ZBFLLB))]
        [System.Xml.Serialization.XmlElementAttribute("ZBXM", typeof(ZBXM))]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("ZBFLLB", Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ZBFLLB {
        
        private DWZJZB dWZJZBField;
        
        private ZZJBL zZJBLField;
        
        private string xMMCField;
        
        private decimal jeField;
        
        public DWZJZB DWZJZB {
            get {
                return this.dWZJZBField;
            }
            set {
                this.dWZJZBField = value;
            }
        }
        
        public ZZJBL ZZJBL {
            get {
                return this.zZJBLField;
            }
            set {
                this.zZJBLField = value;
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
    }
}
