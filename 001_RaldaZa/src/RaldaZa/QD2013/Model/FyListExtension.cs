/*
 * Finds fee items and orders them for calculation. FindFyItemBy walks items depth first, testing
 * each before its children, and returns the first match; FindFyItem, FindFyItemByBh and
 * FindFyItemByMc wrap it with a BH or MC test. FindDalrenorGsFyItem searches only the top level,
 * with special cases by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.Model
{
    public static class FyListExtension
    {
        public static FyItem FindFyItem(this IEnumerable<FyItem> fyItems, string code)
        {
            // BH and code are compared as integers, so "007" finds BH "7"; both must be numeric.
            return FindFyItemBy(fyItems, x => Convert.ToInt32(x.BH) == Convert.ToInt32(code), true);
        }

        public static DalrenorGsFyItem FindDalrenorGsFyItem(this IEnumerable<DalrenorGsFyItem> fyItems, string code)
        {
            Func<IEnumerable<DalrenorGsFyItem>, DalrenorGsFyItem> findFunc = items =>
            {
                bool isfindbh = true;
                string findbh = string.Empty;
                // For code "187" the search gives null without looking at any row.
                if ("187".Equals(code))
                {
                    return null;
                }
                // "55" and "56" are found by MC containing the code, preferring a row with blank
                // Bz; any other code needs a numeric BH match and a blank Bz.
                if (code.Equals("55") || code.Equals("56"))
                {
                    isfindbh = false;
                }
                if (code.Equals("59"))
                {
                    findbh = "38";
                }
                if (code.Equals("94"))
                {
                    findbh = "70";
                }
                if (code.Equals("95"))
                {
                    findbh = "93";
                }
                if (code.Equals("96"))
                {
                    findbh = "71";
                }
                if (code.Equals("97"))
                {
                    findbh = "94";
                }
                if (isfindbh)
                {
                    return items.FirstOrDefault(x => Convert.ToInt32(x.BH) == Convert.ToInt32(code) && string.IsNullOrWhiteSpace(x.Bz));
                }
                return items.FirstOrDefault(x => x.MC.Contains(code) && string.IsNullOrWhiteSpace(x.Bz))
                       ??
                       items.FirstOrDefault(x => x.MC.Contains(code)) ??
                       items.FirstOrDefault(x => Convert.ToInt32(x.BH) == Convert.ToInt32(findbh));
            };

            // This search replaces the one above. Trim strips any of those three characters from
            // both ends, not the prefix once: "监理费ABC" gives "ABC", "监理费费A" gives "A"; the row's
            // Bz must be exactly "监理费".
            if (code.StartsWith("监理费"))
            {
                var trimCode = code.Trim("监理费".ToCharArray());
                findFunc = items =>
                {
                    return items.FirstOrDefault(x => x.MC.Contains(trimCode) && "监理费".Equals(x.Bz));
                };
            }

            return findFunc(fyItems);
        }

        /// <summary>
        /// Matches BH as text (unlike FindFyItem, "007" does not find BH "7"); children are
        /// searched too.
        /// </summary>
        public static FyItem FindFyItemByBh(this IEnumerable<FyItem> fyItems, string code)
        {
            return FindFyItemBy(fyItems, x => x.BH == code, true);
        }

        public static FyItem FindFyItemByMc(this IEnumerable<FyItem> fyItems, string code)
        {
            return FindFyItemBy(fyItems, x => x.MC == code, true);
        }

        /// <summary>
        /// A name in a fee row's base (Jsjg): a row's number as "$n", or a code (a row's BL or a calculated value's name).
        /// </summary>
        public const string FormulaNamePattern = @"\$\d+|[A-Za-z_\u4e00-\u9fa5][A-Za-z0-9_\.\u4e00-\u9fa5]*";

        /// <summary>
        /// The rows in the order a fee table works them out: in their order, except that a row whose base (Jsjg) names
        /// a row after it (by its code BL, or its number as "$n") that no row before it carries comes after that row.
        /// </summary>
        public static List<FyItem> InCalcOrder(this IEnumerable<FyItem> fyItems)
        {
            List<FyItem> rows = fyItems.ToList();
            List<FyItem> order = new List<FyItem>();
            HashSet<FyItem> placed = new HashSet<FyItem>();
            void place(FyItem row)
            {
                // The placed set stops repeats: with rows [A with Jsjg "X+1", C, B with BL "X"], A
                // pulls B ahead, giving B, A, C, and B's own turn returns at once.
                if (!placed.Add(row))
                {
                    return;
                }
                // A null Jsjg names nothing, and bare numbers such as "1" do not match the
                // pattern.
                foreach (Match name in Regex.Matches(row.Jsjg ?? "", FormulaNamePattern))
                {
                    // Takes the first row in list order whose BL equals the name ignoring case, or
                    // whose "$" plus Xh equals it.
                    FyItem named = rows.FirstOrDefault(p => string.Equals(p.BL, name.Value, StringComparison.OrdinalIgnoreCase) || (!string.IsNullOrEmpty(p.Xh) && "$" + p.Xh == name.Value));
                    // Names of earlier rows, and names no row carries, leave the order as it is.
                    if (named != null && rows.IndexOf(named) > rows.IndexOf(row))
                    {
                        place(named);
                    }
                }
                order.Add(row);
            }
            rows.ForEach(place);
            return order;
        }

        public static FyItem FindFyItemBy(this IEnumerable<FyItem> fyItems, Predicate<FyItem> match, bool isFindChild = false)
        {
            FyItem FindFyItem(IEnumerable<FyItem> items)
            {
                foreach (var fyItem in items)
                {
                    if (match(fyItem))
                    {
                        return fyItem;
                    }
                    if (isFindChild)
                    {
                        // A parent's children are searched before its next sibling.
                        var find = FindFyItem(fyItem.FyItems.Cast<FyItem>());
                        if (find != null)
                            return find;
                    }
                }
                return null;
            }

            return FindFyItem(fyItems);
        }
    }
}
