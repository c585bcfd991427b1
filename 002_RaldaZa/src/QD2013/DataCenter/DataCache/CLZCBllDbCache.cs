/*
 * A BllCache of CLZCBll objects, with an internal static self slot that starts null.
 */
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class CLZCBllDbCache : BllCache<CLZCBll>
    {
        internal static CLZCBllDbCache _Instance = null;
    }
}
