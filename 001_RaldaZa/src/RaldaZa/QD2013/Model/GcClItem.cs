using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A material of the project's material table (GcClTable): a ClItem with the project's own
    /// prices and the flags that say which of them were entered by hand.
    /// </summary>
    [Serializable]
    public class GcClItem : ClItem
    {
        public GcClItem()
        {
        }

        public GcClItem(object owner)
            : base(owner)
        {
        }

        /// <summary>编码 (the material's code in the project's coding)</summary>
        public string Bm { get; set; }

        /// <summary>名称规格</summary>
        public string MCGG { get; set; }

        /// <summary>损耗</summary>
        public double SH { get; set; }

        /// <summary>数量系数</summary>
        public double SLXS { get; set; }

        /// <summary>材料费</summary>
        public double CLF { get; set; }

        /// <summary>运输费</summary>
        public double YSF { get; set; }

        /// <summary>安装费</summary>
        public double AZF { get; set; }

        /// <summary>The project's unit price (Cl_DJ) was entered by hand.</summary>
        public bool ManualJgbz { get; set; }

        /// <summary>The project's loss rate (CL_SH) was entered by hand.</summary>
        public bool ManualSh { get; set; }

        /// <summary>The project's market price (Cl_SJDJ) was entered by hand.</summary>
        public bool ManualSj { get; set; }

        /// <summary>The project's unit price.</summary>
        public double Cl_DJ { get; set; }

        /// <summary>The project's loss rate.</summary>
        public double CL_SH { get; set; }

        /// <summary>The project's market price.</summary>
        public double Cl_SJDJ { get; set; }

        /// <summary>The name of the unit using the material and the material's quantity details (a coefficient code
        /// change clears them).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SYDWMC { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.List<string> GCLMXS { get; } = new System.Collections.Generic.List<string>();

        /// <summary>As a row of the whole-library material search: its stock (KC), group (ZLH, ZMC), the main material
        /// it is tied to and that one's kind, its code and name in the library (glh, glmc) and measuring unit.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string KC { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ZLH { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ZMC { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string glzcid { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string xxjType { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string glh { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string glmc { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string JLDW { get; set; }
    }
}
