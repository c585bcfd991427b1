using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Brings catalogs under the fee templates (GcCatalog.GetChildElementList).
    /// </summary>
    public static class TemplateEngineHelper
    {
        /// <summary>
        /// Gives a new catalog the parts the templates fill where it has none yet: empty fee
        /// tables, property list and calculation settings.
        /// </summary>
        public static void InitGcCatalogInTemplateEngine(GcCatalog catalog)
        {
            if (catalog.FyTables == null) catalog.FyTables = new FyTableList(catalog);
            if (catalog.PropItems == null) catalog.PropItems = new GcPropList(catalog);
            if (catalog.CalcInfo == null) catalog.CalcInfo = new CatalogCalcInfo(catalog);
        }

        /// <summary>
        /// Marks the fee taking of the catalogs and their descendants (GcCatalog.Qf). The
        /// catalogs' 项目特征 (xmtz) leaves it unchanged.
        /// </summary>
        public static void QfOrSynCatalog(IEnumerable<GcCatalog> catalogs, string xmtz)
        {
            foreach (var catalog in catalogs)
            {
                catalog.Qf();
            }
        }
    }
}
