/*
 * A BllCache of RationContentBll objects, with an internal static self slot that starts null.
 */
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class RationContentDbCache : BllCache<RationContentBll>
    {
        internal static RationContentDbCache _Instance = null;
    }
}
