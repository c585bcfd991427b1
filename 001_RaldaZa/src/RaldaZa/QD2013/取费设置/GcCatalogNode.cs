using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// One catalog met on the way up the catalog tree, as the filters of the fee settings see it.
    /// </summary>
    public class GcCatalogNode
    {
        public GcCatalog node;
    }
}
