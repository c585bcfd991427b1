/*
 * BllCache over CLZCBll, so its inherited Blls dictionary holds CLZCBll values.
 */
using RaldaZa.QD2013.Data.Core.Material;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class CLZCBllDbCache : BllCache<CLZCBll>
    {
    }
}
