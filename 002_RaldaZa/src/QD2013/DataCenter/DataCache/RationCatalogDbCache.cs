/*
 * A BllCache of RationCatalogBll objects, whose private static instance the field initializer
 * creates eagerly.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class RationCatalogDbCache : BllCache<RationCatalogBll>
    {
        private static RationCatalogDbCache _instance = new RationCatalogDbCache();
    }
}
