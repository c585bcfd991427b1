using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static class ListSortExtensions
    {
        /// <summary>
        /// Sorts the list in place by comparison, keeping the list order of items that compare equal
        /// (List.Sort does not).
        /// </summary>
        public static void IndexSort<T>(this List<T> list, Comparison<T> comparison)
        {
            var indexed = list.Select((item, index) => new KeyValuePair<int, T>(index, item)).ToList();
            indexed.Sort((x, y) =>
            {
                int result = comparison(x.Value, y.Value);
                return result != 0 ? result : x.Key.CompareTo(y.Key);
            });
            list.Clear();
            list.AddRange(indexed.Select(p => p.Value));
        }
    }
}
