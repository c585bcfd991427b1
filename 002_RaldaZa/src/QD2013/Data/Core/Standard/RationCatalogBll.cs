/*
 * Holds an IRationCatalog data access reference for RationCatalogBll, plus a private static self
 * slot that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// RationCatalog
    /// </summary>
    public class RationCatalogBll
    {
        private readonly RaldaZa.QD2013.Data.Core.Standard.Interface.IRationCatalog dal;

        private static RationCatalogBll _Instance = null;
    }
}
