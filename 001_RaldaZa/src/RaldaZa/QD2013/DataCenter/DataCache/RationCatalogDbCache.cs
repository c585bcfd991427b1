/*
 * BllCache over RationCatalogBll; its inherited Blls dictionary holds RationCatalogBll values by
 * string key.
 */
using RaldaZa.QD2013.Data.Core.Standard;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class RationCatalogDbCache : BllCache<RationCatalogBll>
    {
    }
}
