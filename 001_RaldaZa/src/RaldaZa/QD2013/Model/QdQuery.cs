using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Queries of the bill-of-quantities rules a catalog works with: the rating systems (费用标准)
    /// known, the fee tables bound for fee taking and the fee tables a catalog reads its fees from.
    /// </summary>
    public static class QdQuery
    {
        /// <summary>
        /// The rating systems (费用标准 ids) whose rules the program has; empty until registered.
        /// </summary>
        public static HashSet<string> Qdrules { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The rating system given when its rules are known; null otherwise.
        /// </summary>
        public static string GetQdrules(string ration)
        {
            return !string.IsNullOrEmpty(ration) && Qdrules.Contains(ration) ? ration : null;
        }

        /// <summary>
        /// The fee table of the given index (SY) among the tables; null when there is none.
        /// </summary>
        public static FyTable FindMbsyxByDfsy(long sy, FyTableList tables)
        {
            return tables?.FirstOrDefault(p => p.SY == sy);
        }

        /// <summary>
        /// The quota fee table (Mbfy) bound to the catalog for fee taking: the one whose rule is the
        /// rating system the catalog was priced with (CalcInfo.FSF, ignoring case); null when there
        /// is none.
        /// </summary>
        public static FyTable FindQfBoundMbsyx(GcCatalog catalog, FyTableList tables)
        {
            var ration = catalog.CalcInfo?.FSF;
            if (tables == null || string.IsNullOrEmpty(ration)) return null;
            return tables.FirstOrDefault(p => p.FyType == FyTableType.Mbfy && ration.Equals(p.Rule, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Whether the catalog's prices may be adjusted downward: control-price (控制价) catalogs.
        /// </summary>
        public static bool AdjustTableEnable(GcCatalog catalog)
        {
            return catalog.IsKZJ;
        }

        /// <summary>
        /// The fee table a catalog reads its fees from within its container: the container's
        /// first quota fee table (Mbfy); null when it has none.
        /// </summary>
        public static FyTable GetSpecialTable(GcCatalog catalog, GcCatalog container)
        {
            return container.FyTables?.FirstOrDefault(p => p.FyType == FyTableType.Mbfy);
        }

        /// <summary>
        /// The fee items of the catalog's own first quota fee table (Mbfy); null when it has none.
        /// </summary>
        public static FyList GetSpecialTable(GcCatalog catalog)
        {
            return catalog.FyTables?.FirstOrDefault(p => p.FyType == FyTableType.Mbfy)?.FyItems;
        }
    }
}
