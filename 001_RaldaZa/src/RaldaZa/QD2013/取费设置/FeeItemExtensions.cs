using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// Look-ups the fee settings make on the project's rates and fee items.
    /// </summary>
    public static class FeeItemExtensions
    {
        /// <summary>The catalog that holds the rate (the nearest catalog at or above the element).</summary>
        public static GcCatalog Find(this Element element, FlItem flitem)
        {
            for (var e = element ?? flitem; e != null; e = e.Parent)
                if (e is GcCatalog catalog)
                    return catalog;
            return null;
        }

        /// <summary>The safe and civilised construction fee items (GclType aqwmf).</summary>
        public static IEnumerable<FyItem> aqwmfs(this IEnumerable<FyItem> items)
        {
            return items.Where(p => p.GclType == "aqwmf");
        }
    }
}
