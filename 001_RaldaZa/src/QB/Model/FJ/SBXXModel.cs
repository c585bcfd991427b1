using System;
using System.Xml.Serialization;

namespace QB.Model.FJ
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]  
    public class SBXX : QB.Core.Dto.IRawClData, ICanSetZY
    {
        private DWGC pue;
        [XmlIgnore]
        public DWGC DWGC { get => pue; set => pue = value; }
        [XmlIgnore]
        public Type Type => typeof(SBXX);
        [XmlIgnore]
        public string LB => "组合综合单价";
        [XmlIgnore]
        string QB.Core.Dto.IRawClData.SQDJ => SQDJ.ToString();
        [XmlIgnore]
        string QB.Core.Dto.IRawClData.SHDJ => SHDJ.ToString();
        [XmlIgnore]
        public bool IsZY => throw new NotSupportedException();
        public bool CanSetZY() => false;
        public void SetZY(bool isZY) => throw new NotSupportedException();
        private string bhField;

        private string jGBMField;

        private string mcField;

        private string ggField;

        private string dwField;

        private decimal slField;

        private decimal jZDJField;

        private string fXCBFDField;

        private decimal sQDJField;

        private decimal zZSLField;

        private decimal sHDJField;

        private decimal sQHJField;

        private decimal sHHJField;

        private decimal blField;

        private string jGLYField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BH
        {
            get
            {
                return this.bhField;
            }
            set
            {
                this.bhField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGBM
        {
            get
            {
                return this.jGBMField;
            }
            set
            {
                this.jGBMField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC
        {
            get
            {
                return this.mcField;
            }
            set
            {
                this.mcField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GG
        {
            get
            {
                return this.ggField;
            }
            set
            {
                this.ggField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DW
        {
            get
            {
                return this.dwField;
            }
            set
            {
                this.dwField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SL
        {
            get
            {
                return this.slField;
            }
            set
            {
                this.slField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JZDJ
        {
            get
            {
                return this.jZDJField;
            }
            set
            {
                this.jZDJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FXCBFD
        {
            get
            {
                return this.fXCBFDField;
            }
            set
            {
                this.fXCBFDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQDJ
        {
            get
            {
                return this.sQDJField;
            }
            set
            {
                this.sQDJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZZSL
        {
            get
            {
                return this.zZSLField;
            }
            set
            {
                this.zZSLField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHDJ
        {
            get
            {
                return this.sHDJField;
            }
            set
            {
                this.sHDJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQHJ
        {
            get
            {
                return this.sQHJField;
            }
            set
            {
                this.sQHJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHHJ
        {
            get
            {
                return this.sHHJField;
            }
            set
            {
                this.sHHJField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal BL
        {
            get
            {
                return this.blField;
            }
            set
            {
                this.blField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGLY
        {
            get
            {
                return this.jGLYField;
            }
            set
            {
                this.jGLYField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class XTXX {
        
        private RYJXX rYJXXField;
        
        private JSJDMX[] jSJDField;
        
        private KZXXMX[] kZXXField;
        
        public RYJXX RYJXX {
            get {
                return this.rYJXXField;
            }
            set {
                this.rYJXXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("JSJDMX", IsNullable=false)]
        public JSJDMX[] JSJD {
            get {
                return this.jSJDField;
            }
            set {
                this.jSJDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("KZXXMX", IsNullable=false)]
        public KZXXMX[] KZXX {
            get {
                return this.kZXXField;
            }
            set {
                this.kZXXField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RYJXX {
        
        private RYJXXMX[] rYJXXMXField;
        
        private RJXX rJXXField;
        
        private string xXMWField;
        
        private string sJSJCField;

        [System.Xml.Serialization.XmlElementAttribute("RYJXXMX")]
        public RYJXXMX[] RYJXXMX {
            get {
                return this.rYJXXMXField;
            }
            set {
                this.rYJXXMXField = value;
            }
        }
        
        public RJXX RJXX {
            get {
                return this.rJXXField;
            }
            set {
                this.rJXXField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string XXMW {
            get {
                return this.xXMWField;
            }
            set {
                this.xXMWField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SJSJC {
            get {
                return this.sJSJCField;
            }
            set {
                this.sJSJCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RYJXXMX {
        
        private string gHSJField;
        
        private string zBXMMCField;
        
        private string bDMCField;
        
        private string tBRMCField;
        
        private string cPUXLHField;
        
        private string nCXLHField;
        
        private string yPXLHField;
        
        private string iPDZField;
        
        private string wKDZField;
        
        private string jMSXLHField;
        
        private string rJGSMCField;
        
        private string rJBBHField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GHSJ {
            get {
                return this.gHSJField;
            }
            set {
                this.gHSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBXMMC {
            get {
                return this.zBXMMCField;
            }
            set {
                this.zBXMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BDMC {
            get {
                return this.bDMCField;
            }
            set {
                this.bDMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TBRMC {
            get {
                return this.tBRMCField;
            }
            set {
                this.tBRMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CPUXLH {
            get {
                return this.cPUXLHField;
            }
            set {
                this.cPUXLHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NCXLH {
            get {
                return this.nCXLHField;
            }
            set {
                this.nCXLHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string YPXLH {
            get {
                return this.yPXLHField;
            }
            set {
                this.yPXLHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPDZ {
            get {
                return this.iPDZField;
            }
            set {
                this.iPDZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WKDZ {
            get {
                return this.wKDZField;
            }
            set {
                this.wKDZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string JMSXLH {
            get {
                return this.jMSXLHField;
            }
            set {
                this.jMSXLHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RJGSMC {
            get {
                return this.rJGSMCField;
            }
            set {
                this.rJGSMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RJBBH {
            get {
                return this.rJBBHField;
            }
            set {
                this.rJBBHField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RJXX {
        
        private RJXXMX[] rJXXMXField;
        
        [System.Xml.Serialization.XmlElementAttribute("RJXXMX")]
        public RJXXMX[] RJXXMX {
            get {
                return this.rJXXMXField;
            }
            set {
                this.rJXXMXField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RJXXMX {
        
        private string wJGHSJField;
        
        private string qDGHSJField;
        
        private string zBXMMCField;
        
        private string bDMCField;

        private string tBRMCField;
        
        private string rJGSMCField;
        
        private string rJYTField;
        
        private string rJBBHField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WJGHSJ {
            get {
                return this.wJGHSJField;
            }
            set {
                this.wJGHSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string QDGHSJ {
            get {
                return this.qDGHSJField;
            }
            set {
                this.qDGHSJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBXMMC {
            get {
                return this.zBXMMCField;
            }
            set {
                this.zBXMMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BDMC {
            get {
                return this.bDMCField;
            }
            set {
                this.bDMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TBRMC {
            get {
                return this.tBRMCField;
            }
            set {
                this.tBRMCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RJGSMC {
            get {
                return this.rJGSMCField;
            }
            set {
                this.rJGSMCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RJYT {
            get {
                return this.rJYTField;
            }
            set {
                this.rJYTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RJBBH {
            get {
                return this.rJBBHField;
            }
            set {
                this.rJBBHField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class JSJDMX {
        
        private string mcField;
        
        private string jdField;
        
        private string bzField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC {
            get {
                return this.mcField;
            }
            set {
                this.mcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string JD {
            get {
                return this.jdField;
            }
            set {
                this.jdField = value;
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
}
