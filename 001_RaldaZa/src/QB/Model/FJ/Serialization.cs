/*
 * Maps two XML element shapes onto classes for XmlSerializer and exposes each through a
 * string-based interface view. QDXM holds nested DEZM elements plus scalar attributes and
 * satisfies IRawXmData by forwarding BH, MC, DW, SL, DJ and HJ to its own attributes. RGXX
 * satisfies IRawClData the same way for its price attributes and derives LB from the start of BH.
 * Both implement ICanSetZY, but only QDXM stores the flag, in the same field that ZYXM serializes.
 * Missing-doc-comment warnings are turned off for the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace QB.Model.FJ {
    /// <summary>
    /// QDXM is read as a root element with no namespace and an anonymous type, so XmlSerializer
    /// matches it by the element name QDXM. The debugger steps over its accessors, and Serializable
    /// makes the private fields below part of any binary-serialized form.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class QDXM : QB.Core.Dto.IRawXmData, ICanSetZY {
        
        /// <summary>
        /// These private field names are the binary-serialized state under SerializableAttribute,
        /// so renaming one breaks reading data written before the rename. XmlSerializer ignores
        /// these fields and goes through the public properties instead.
        /// </summary>
        private DEZM[] dEZMField;
        
        private string xMBMField;
        
        private string xMMCField;
        
        private string jLDWField;
        
        /// <summary>
        /// Decimal attributes have no matching Specified flag, so XmlSerializer always writes them,
        /// and an attribute missing from the input leaves the value at 0.
        /// </summary>
        private decimal gCSLField;
        
        private decimal zHDJField;
        
        private decimal hjField;
        
        private string gZNRField;
        
        private string xMTZField;
        
        private string jSGZField;
        
        private decimal rGFField;
        
        private decimal cLFField;
        
        private decimal sBFField;
        
        private decimal jXFField;
        
        private decimal qGFField;
        
        private decimal lrField;
        
        private decimal gfField;
        
        private decimal sjField;
        
        private string zJFSField;

        private bool zYXMField;

        private string zBJSLBField;

        [global::System.Xml.Serialization.XmlElementAttribute("DEZM")]
        public DEZM[] DEZM {
            get {
                return this.dEZMField;
            }
            set {
                this.dEZMField = value;
            }
        }
        
        /// <summary>
        /// A string attribute absent from the input stays null, and a null string is left out when
        /// writing, so the interface getters that forward these values can return null.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMBM {
            get {
                return this.xMBMField;
            }
            set {
                this.xMBMField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMMC {
            get {
                return this.xMMCField;
            }
            set {
                this.xMMCField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string JLDW {
            get {
                return this.jLDWField;
            }
            set {
                this.jLDWField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal GCSL {
            get {
                return this.gCSLField;
            }
            set {
                this.gCSLField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZHDJ {
            get {
                return this.zHDJField;
            }
            set {
                this.zHDJField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal HJ {
            get {
                return this.hjField;
            }
            set {
                this.hjField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string GZNR {
            get {
                return this.gZNRField;
            }
            set {
                this.gZNRField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string XMTZ {
            get {
                return this.xMTZField;
            }
            set {
                this.xMTZField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string JSGZ {
            get {
                return this.jSGZField;
            }
            set {
                this.jSGZField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RGF {
            get {
                return this.rGFField;
            }
            set {
                this.rGFField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CLF {
            get {
                return this.cLFField;
            }
            set {
                this.cLFField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SBF {
            get {
                return this.sBFField;
            }
            set {
                this.sBFField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JXF {
            get {
                return this.jXFField;
            }
            set {
                this.jXFField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal QGF {
            get {
                return this.qGFField;
            }
            set {
                this.qGFField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LR {
            get {
                return this.lrField;
            }
            set {
                this.lrField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal GF {
            get {
                return this.gfField;
            }
            set {
                this.gfField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SJ {
            get {
                return this.sjField;
            }
            set {
                this.sjField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZJFS {
            get {
                return this.zJFSField;
            }
            set {
                this.zJFSField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer reads this attribute only as xs:boolean text, which is true, false, 1 or
        /// 0; any other text makes deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ZYXM {
            get {
                return this.zYXMField;
            }
            set {
                this.zYXMField = value;
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ZBJSLB {
            get
            {
                return this.zBJSLBField;
            }
            set
            {
                this.zBJSLBField = value;
            }
        }

        /// <summary>
        /// The XmlIgnore members below are never serialized and exist to satisfy IRawXmData, which
        /// sees BH as XMBM and MC as XMMC. Changing either attribute changes what interface callers
        /// read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BH {
            get {
                return this.XMBM;
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MC
        {
            get
            {
                return this.XMMC;
            }
        }
        
        /// <summary>
        /// Type.GetType with a namespace-qualified name but no assembly searches only the calling
        /// assembly and the core library, and the string must match the namespace and class
        /// exactly. If the class is renamed or moved, it returns null instead of failing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Type Type {
            get {
                return System.Type.GetType("QB.Model.FJ.QDXM");
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsZY
        {
            get
            {
                return this.ZYXM;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DW
        {
            get
            {
                return this.JLDW;
            }
        }

        /// <summary>
        /// SL and DJ convert with decimal.ToString under the current culture and keep the stored
        /// scale. A GCSL of 12.50 therefore reads as "12.50" under the invariant culture, but as
        /// "12,50" where the comma is the decimal separator.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string SL
        {
            get
            {
                return this.GCSL.ToString();
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DJ
        {
            get
            {
                return this.ZHDJ.ToString();
            }
        }
        
        /// <summary>
        /// This is implemented explicitly because the public HJ above is a decimal attribute, while
        /// the interface needs a string. Code holding a QDXM gets the decimal, and code holding an
        /// IRawXmData gets this text, formatted the same way as SL and DJ.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        string QB.Core.Dto.IRawXmData.HJ {
            get {
                return this.hjField.ToString();
            }
        }
        
        /// <summary>
        /// Always true, which tells ICanSetZY callers that SetZY has an effect on this type.
        /// </summary>
        public bool CanSetZY() {
            return true;
        }
        
        /// <summary>
        /// Writes the same field that ZYXM serializes and IsZY reads. After SetZY(true), IsZY
        /// returns true and the next write emits ZYXM="true".
        /// </summary>
        public void SetZY(bool isZY) {
            this.zYXMField = isZY;
        }
    }
    
    /// <summary>
    /// RGXX is read as its own root element with the same serializer settings as QDXM; it carries
    /// only attributes and no child elements.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class RGXX : QB.Core.Dto.IRawClData, ICanSetZY {
        
        private string bhField;
        
        private string jGBMField;
        
        private string mcField;
        
        private string ggField;
        
        private string dwField;
        
        /// <summary>
        /// As in QDXM, these decimal attributes are always written and default to 0 when missing
        /// from the input. The two price pairs are exposed as strings only through the explicit
        /// interface members below.
        /// </summary>
        private decimal slField;
        
        private decimal sQDJField;
        
        private decimal zZSLField;
        
        private decimal sHDJField;
        
        private decimal sQHJField;
        
        private decimal sHHJField;
        
        private string jGLYField;

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string BH {
            get {
                return this.bhField;
            }
            set {
                this.bhField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGBM {
            get {
                return this.jGBMField;
            }
            set {
                this.jGBMField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string MC {
            get {
                return this.mcField;
            }
            set {
                this.mcField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string GG {
            get {
                return this.ggField;
            }
            set {
                this.ggField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string DW {
            get {
                return this.dwField;
            }
            set {
                this.dwField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SL {
            get {
                return this.slField;
            }
            set {
                this.slField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQDJ {
            get {
                return this.sQDJField;
            }
            set {
                this.sQDJField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ZZSL {
            get {
                return this.zZSLField;
            }
            set {
                this.zZSLField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHDJ {
            get {
                return this.sHDJField;
            }
            set {
                this.sHDJField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SQHJ {
            get {
                return this.sQHJField;
            }
            set {
                this.sQHJField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SHHJ {
            get {
                return this.sHHJField;
            }
            set {
                this.sHHJField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string JGLY {
            get {
                return this.jGLYField;
            }
            set {
                this.jGLYField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Type Type {
            get {
                return System.Type.GetType("QB.Model.FJ.RGXX");
            }
        }

        /// <summary>
        /// Constant false regardless of any attribute value, matching CanSetZY and the empty SetZY
        /// below.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsZY
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Classifies by the prefix of BH, so BH must be non-null when this is read; a missing BH
        /// attribute leaves it null and this getter throws. "JXJ001" gives "JXJ", "RGGZJ01" gives
        /// "RGGZJ", and any other value, such as "ABC", falls back to "RGGZJ".
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string LB {
            get {
                // StartsWith(string) compares under the current culture. This first check returns
                // the same value as the fallback, so only a JXJ prefix actually changes the
                // result.
                if(this.BH.StartsWith("RGGZJ"))
                {
                    return "RGGZJ";
                }
                if (this.BH.StartsWith("JXJ"))
                {
                    return "JXJ";
                }
                return "RGGZJ";
            }
        }

        /// <summary>
        /// SQDJ and SHDJ are implemented explicitly because the public properties with those names
        /// are decimals. Through IRawClData they are formatted with decimal.ToString under the
        /// current culture, as QDXM does.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        string QB.Core.Dto.IRawClData.SQDJ {
            get {
                return this.sQDJField.ToString();
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        string QB.Core.Dto.IRawClData.SHDJ {
            get {
                return this.sHDJField.ToString();
            }
        }
        
        /// <summary>
        /// Always false, so ICanSetZY callers that check this first will not expect SetZY to change
        /// anything on RGXX.
        /// </summary>
        public bool CanSetZY() {
            return false;
        }
        
        /// <summary>
        /// Ignores isZY: RGXX keeps no flag, so IsZY stays false after any call.
        /// </summary>
        public void SetZY(bool isZY) {
        }
    }
}

#pragma warning restore 1591
