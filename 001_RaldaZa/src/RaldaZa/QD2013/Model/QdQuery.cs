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

        /// <summary>
        /// Decimals to which a project's 造价 amounts are compared (GcCatalog.FixedZjfs_Yj20180502).
        /// </summary>
        public const int ProjectGczjfsMinPrecision = 2;

        /// <summary>
        /// Decimals to which a fee table's 造价 amounts are compared (GcCatalog.FixedZjfs_Yj20180502).
        /// </summary>
        public const int GczjfsMinPrecision = 2;

        /// <summary>
        /// Calls the action on every item of the catalog and of its child catalogs, with the item's
        /// step in the walk (0 first); once the walk has ended, each item's EndExeForeachScale
        /// actions run once and are cleared.
        /// </summary>
        public static void ExeForeachByGcCatalog(GcCatalog catalog, Action<XmItem, int> action)
        {
            var items = new List<XmItem>();
            catalog.ForEachXmItems(items.Add, true, true);
            for (int i = 0; i < items.Count; i++)
            {
                action(items[i], i);
            }
            foreach (var item in items)
            {
                var end = item.EndExeForeachScale;
                item.EndExeForeachScale = null;
                end?.Invoke();
            }
        }

        /// <summary>
        /// Checks the item's fee table: true when the item has one and check returns true for it;
        /// the caller then groups the mementos the check took. scale is the item's step in the
        /// walk (ExeForeachByGcCatalog).
        /// </summary>
        public static bool CheckoutMemento(XmItem item, Func<FyTable, bool> check, int scale)
        {
            return item.FyTable != null && check(item.FyTable);
        }

        /// <summary>
        /// The money the item's fee table (the original one when isOriginal) holds for the fee
        /// table of index sy: its 造价 (ZJF); 0 when that table is not the item's.
        /// </summary>
        public static double GetUserMoney(long sy, bool isOriginal, XmItem item)
        {
            var table = isOriginal ? item.OriFyTable : item.FyTable;
            return table != null && table.SY == sy ? table.ZJF : 0;
        }

        /// <summary>
        /// The money the fee item holds under the property name given (e.g. "ZJFWZ"); 0 when the
        /// item has no such property or it is empty. isOriginal is kept for the same call form as
        /// the item overload: a fee item keeps one value per property.
        /// </summary>
        public static double GetUserMoney(string name, bool isOriginal, FyItem item)
        {
            var value = item.GetType().GetProperty(name)?.GetValue(item, null);
            return value == null ? 0 : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
