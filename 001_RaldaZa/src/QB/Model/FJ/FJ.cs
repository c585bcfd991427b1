using System.Diagnostics;
using System.Xml.Serialization;

namespace QB.Model.FJ
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DXGC : QB.Core.Dto.IRawGcData {
        
        private DWGC[] dWGCField;
        
        private string xhField;
        
        private string dXGCMCField;
        
        private string zBMBMCField;
        
        private decimal jeField;
        
        private decimal aQWMFField;

        private string tZSYField;

        [XmlIgnore]
        public string MC {
            get {
                return this.DXGCMC;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DWGC")]
        public DWGC[] DWGC {
            get {
                return this.dWGCField;
            }
            set {
                this.dWGCField = value;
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
        public string DXGCMC {
            get {
                return this.dXGCMCField;
            }
            set {
                this.dXGCMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBMBMC {
            get {
                return this.zBMBMCField;
            }
            set {
                this.zBMBMCField = value;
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
        public decimal AQWMF {
            get {
                return this.aQWMFField;
            }
            set {
                this.aQWMFField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZSY {
            get {
                return this.tZSYField;
            }
            set {
                this.tZSYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FBGC : QB.Core.Dto.IRawGcData {
        
        private QFTJXM[] qFTJField;
        
        private QFBZXM[] qFBZField;
        
        private object[] itemsField;
        
        private string fBGCMCField;
        
        private string zBMBMCField;
        
        private decimal fBGCFHJField;

        private string tZSYField;

        [XmlIgnore]
        public string MC {
            get {
                return this.FBGCMC;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("QFTJXM", IsNullable=false)]
        public QFTJXM[] QFTJ {
            get {
                return this.qFTJField;
            }
            set {
                this.qFTJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("QFBZXM", IsNullable=false)]
        public QFBZXM[] QFBZ {
            get {
                return this.qFBZField;
            }
            set {
                this.qFBZField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FBGCMC {
            get {
                return this.fBGCMCField;
            }
            set {
                this.fBGCMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBMBMC {
            get {
                return this.zBMBMCField;
            }
            set {
                this.zBMBMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FBGCFHJ {
            get {
                return this.fBGCFHJField;
            }
            set {
                this.fBGCFHJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TZSY {
            get {
                return this.tZSYField;
            }
            set {
                this.tZSYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GCZJWJ : QB.Core.Dto.IRawGcData {
        
        private XTXX xTXXField;
        
        private GCMS gCMSField;
        
        private GCZJZC gCZJZCField;
        
        private GCZJZB gCZJZBField;
        
        private string gCBHField;
        
        private string gCMCField;
        
        private string jJLXField;
        
        private string bZLBField;
        
        private string zYLBField;
        
        private string jSMSField;
        
        private decimal jZMJField;
        
        private bool jZMJFieldSpecified;
        
        private string bZRField;
        
        private string fHRField;
        
        private string hDRField;
        
        private string bZRQField;
        
        private string fHRQField;
        
        private string hDRQField;
        
        private string zXBZMCField;
        
        private string vERField;

        [System.Xml.Serialization.XmlElementAttribute("DWGC")]
        public DWGC[] DWGC { get; set; }
        
        [XmlIgnore]
        public string MC {
            get {
                return this.GCMC;
            }
        }

        public XTXX XTXX {
            get {
                return this.xTXXField;
            }
            set {
                this.xTXXField = value;
            }
        }
        
        public GCMS GCMS {
            get {
                return this.gCMSField;
            }
            set {
                this.gCMSField = value;
            }
        }
        
        public GCZJZC GCZJZC {
            get {
                return this.gCZJZCField;
            }
            set {
                this.gCZJZCField = value;
            }
        }
        
        public GCZJZB GCZJZB {
            get {
                return this.gCZJZBField;
            }
            set {
                this.gCZJZBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GCBH {
            get {
                return this.gCBHField;
            }
            set {
                this.gCBHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GCMC {
            get {
                return this.gCMCField;
            }
            set {
                this.gCMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JJLX {
            get {
                return this.jJLXField;
            }
            set {
                this.jJLXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZLB {
            get {
                return this.bZLBField;
            }
            set {
                this.bZLBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZYLB {
            get {
                return this.zYLBField;
            }
            set {
                this.zYLBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JSMS {
            get {
                return this.jSMSField;
            }
            set {
                this.jSMSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JZMJ {
            get {
                return this.jZMJField;
            }
            set {
                this.jZMJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JZMJSpecified {
            get {
                return this.jZMJFieldSpecified;
            }
            set {
                this.jZMJFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZR {
            get {
                return this.bZRField;
            }
            set {
                this.bZRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FHR {
            get {
                return this.fHRField;
            }
            set {
                this.fHRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDR {
            get {
                return this.hDRField;
            }
            set {
                this.hDRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BZRQ {
            get {
                return this.bZRQField;
            }
            set {
                this.bZRQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FHRQ {
            get {
                return this.fHRQField;
            }
            set {
                this.fHRQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRQ {
            get {
                return this.hDRQField;
            }
            set {
                this.hDRQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZXBZMC {
            get {
                return this.zXBZMCField;
            }
            set {
                this.zXBZMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VER {
            get {
                return this.vERField;
            }
            set {
                this.vERField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class YZGJGLJXX : QB.Core.Dto.IRawClData, ICanSetZY {

        private DWGC dWGCField;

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

        private string jGLYField;

        [XmlIgnore]
        public DWGC DWGC {
            get {
                return this.dWGCField;
            }
            set {
                this.dWGCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BH {
            get {
                return this.dWGCField.BH + "0001";
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGBM {
            get {
                return this.DWGC.BH + "0001";
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC {
            get {
                return "综合工日";
            }
            set {
                
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GG {
            get {
                return "(普工)";
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DW {
            get {
                return "工日";
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SL {
            get {
                return this.DWGC.GGXS * this.DWGC.DWS;
            }
            set {
                
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQDJ {
            get {
                return this.dWGCField.XMDJF_RGF;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZZSL {
            get {
                return this.dWGCField.ZZSL;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHDJ {
            get {
                return this.dWGCField.XMDJS_RGF;
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQHJ {
            get {
                return MathF.Round(this.SQDJ * this.SL, 2);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHHJ {
            get {
                return MathF.Round(this.SHDJ * this.SL, 2);
            }
            set {
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGLY {
            get {
                return "5";
            }
            set {
            }
        }

        [XmlIgnore]
        public System.Type Type {
            get {
                return typeof(YZGJGLJXX);
            }
        }

        [XmlIgnore]
        string QB.Core.Dto.IRawClData.SQDJ {
            get {
                return this.SQDJ.ToString();
            }
        }

        [XmlIgnore]
        string QB.Core.Dto.IRawClData.SHDJ {
            get {
                return this.SHDJ.ToString();
            }
        }

        [XmlIgnore]
        public bool IsZY {
            get {
                return false;
            }
        }

        public string LB { get; private set; }

        public bool CanSetZY() {
            return false;
        }

        public void SetZY(bool isZY) {
        }
    }    
}
