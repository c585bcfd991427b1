using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Where a catalog's ratio fees come from, and their total after the last pass.
    /// </summary>
    public class XmFySource
    {
        public GcCatalog Catalog { get; set; }

        public double Sqbl { get; set; }
    }
}
