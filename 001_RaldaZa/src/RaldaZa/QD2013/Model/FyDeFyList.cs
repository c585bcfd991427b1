/*
 * A list of fee split rows that picks the row for a fee name, preferring a row whose condition
 * matches the project's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 子表分费表列表
    /// </summary>
    [Serializable()]
    public class FyDeFyList : ElementList<FyDeFyItem>
    {
        public FyDeFyList() { }
        public FyDeFyList(object owner) : base(owner) { }

        /// <summary>
        /// A row with the name whose IsMatch passes wins; otherwise the first row with that name is
        /// used whatever its condition, and null when no row has the name. The key given to
        /// TryGetMem and GetCacheItem is built from the name alone, so propList is not part of it.
        /// </summary>
        public FyDeFyItem GetMatchItem(IEnumerable<GcProp> propList, string name)
        {
            var key = "GetMatchItem|" + name;

            FyDeFyItem item;

            if (this.TryGetMem<FyDeFyItem>(key, out item))
            {
                return item;
            }

            return this.GetCacheItem(key, list =>
            {
                var tmpItem = list.FirstOrDefault(p => p.ZWMC == name && p.IsMatch(propList));

                return tmpItem ?? list.FirstOrDefault(p => p.ZWMC == name);
            });
        }

        public FyDeFyItem GetMatchItem(IKvFinder finder, string name)
        {
            // Uses its own key string, separate from the propList overload above.
            var key = "GetMatchItem|Finder|" + name;

            FyDeFyItem item;

            if (this.TryGetMem<FyDeFyItem>(key, out item))
            {
                return item;
            }

            return this.GetCacheItem(key, list =>
            {
                var tmpItem = list.FirstOrDefault(p => p.ZWMC == name && p.IsMatch(finder));

                return tmpItem ?? list.FirstOrDefault(p => p.ZWMC == name);
            });
        }
    }
}
