namespace RaldaZa.QD2013.Model
{
    public partial class XmItem
    {
        /// <summary>The catalog level the item stands for in the catalog wizard (DXGC, DWGC, FXGC).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CatalogLevel { get; set; }

        /// <summary>The item stands for a single project (LB DXGC).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Isdxgc { get { return CatalogLevel == "DXGC"; } }

        /// <summary>The item stands for a unit work (LB DWGC).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Isdwgc { get { return CatalogLevel == "DWGC"; } }

        [System.NonSerialized]
        private XmItemBbgs _bbgs;

        /// <summary>The item's table formulas (装饰/建筑工程单价).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItemBbgs Bbgs { get { return _bbgs ?? (_bbgs = new XmItemBbgs()); } }
    }

    /// <summary>Table formulas of an item: 装饰工程单价 (Tzgs) and 建筑工程单价 (Tzgs_Jzgc).</summary>
    public class XmItemBbgs
    {
        public string Tzgs { get; set; }
        public string Tzgs_Jzgc { get; set; }
    }
}
