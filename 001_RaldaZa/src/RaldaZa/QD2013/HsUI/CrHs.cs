using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The unit-price conversion's copies between rations.
    /// </summary>
    public static class CrHs
    {
        /// <summary>
        /// The conversions of the rations of one code take the relation id and errata of the ration taken from the bill.
        /// </summary>
        public static void CopyFileDetailRationByZjPropAsync(string rationRelationGuid, List<CrHsItem> des, List<string> deKws)
        {
            foreach (CrHsItem de in des)
            {
                de.RationRelationGuid = rationRelationGuid;
                de.DeKws = new List<string>(deKws ?? new List<string>());
            }
        }
    }
}
