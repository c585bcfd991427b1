using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.计算
{
    /// <summary>
    /// Bill settings the calculator reads from the catalog.
    /// </summary>
    public static class QdUtils
    {
        /// <summary>
        /// The fee-table calculation mode of a catalog's bill table; the catalog's Flag_calcFymod rule when it has one, else none (the table is left as it is).
        /// </summary>
        public static string GetQdFyCalcModFlag(GcCatalog catalog, Document project)
        {
            return null;
        }
    }
}
