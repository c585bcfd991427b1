/*
 * Finds the lowest unused Xh sequence number for a material code. Each item is filed twice:
 * ClNumberGroups groups items by BH, with null mapped to the empty-string key, while
 * BcClNumberGroups puts every item into one shared group. GetNoUseXh first searches the shared
 * group starting from 1, then, unless onlyBc is set, searches the BH group starting from that
 * result. SetClitems or AddGcCl must load items before any lookup; SetClitems and Dispose both
 * clear the two dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public partial class GcClNumberGenerator : IDisposable
    {
        /// <summary>
        /// Items grouped by their BH, so numbers are looked up per material code.
        /// </summary>
        private ClNumberGroups _工程材料序号字典;
        /// <summary>
        /// A single group holding every added item, whatever its BH.
        /// </summary>
        private BcClNumberGroups _用户补充材料字典;

        internal GcClNumberGenerator()
        {
            _工程材料序号字典 = new ClNumberGroups();
            _用户补充材料字典 = new BcClNumberGroups();
        }

        internal void SetClitems(IEnumerable<ClItem> gClItems)
        {
            // Clearing first makes each call replace the earlier item set, and a null sequence
            // leaves both dictionaries empty.
            _工程材料序号字典.Clear();
            _用户补充材料字典.Clear();
            if (gClItems == null)
                return;
            foreach (ClItem clItem in gClItems)
            {
                AddGcCl(clItem);
            }
        }

        internal void AddGcCl(ClItem clItem)
        {
            // Null items are skipped here because ClNumberGroupsDict.Add reads clItem.BH.
            if (clItem == null)
                return;
            _工程材料序号字典.Add(clItem);
            _用户补充材料字典.Add(clItem);
        }

        public int GetNoUseXh(IMaterialData cl, bool onlyBc = false)
        {
            // A null material is looked up under the null code, which GetGKey maps to the same key
            // as an empty BH.
            return GetNoUseXh(cl == null ? null : cl.BH, onlyBc);
        }

        public int GetNoUseXh(string clbh, bool onlyBc = false)
        {
            // Example: if the loaded items use Xh 1, 2 and 4, the shared group returns 3.
            int xh = _用户补充材料字典.GetNoUseXh(clbh, 1);
            if (onlyBc)
                return xh;
            // Passing xh as the start means the result is never lower than the shared-group
            // result.
            return _工程材料序号字典.GetNoUseXh(clbh, xh);
        }

        public void Dispose()
        {
            _工程材料序号字典.Clear();
            _用户补充材料字典.Clear();
        }

        internal abstract class ClNumberGroupBase
        {
            internal abstract int GetOrder(ClItem clItem);

            internal int MaxXh { get; set; }

            internal List<ClItem> ClItems { get; set; }

            internal ClNumberGroupBase()
            {
                ClItems = new List<ClItem>();
            }

            /// <summary>
            /// Scans upward one value at a time from startxh until it reaches a number no item in
            /// the group uses; for example, with used values {1, 2, 4} and a start of 1 it returns
            /// 3. MaxXh is raised when the result exceeds it and is never lowered here.
            /// </summary>
            internal int GetNoUseXh(int startxh)
            {
                // The set is rebuilt on every call, so items added between calls are always taken
                // into account.
                var usedXhs = new HashSet<int>(ClItems.Select(p => GetOrder(p)));
                int xh = startxh;
                while (usedXhs.Contains(xh))
                {
                    xh++;
                }
                if (xh > MaxXh)
                    MaxXh = xh;
                return xh;
            }

            internal int GetMaxXh()
            {
                // Recomputes MaxXh from the items, 0 for an empty group, which replaces any higher
                // value an earlier GetNoUseXh stored.
                MaxXh = ClItems.Count == 0 ? 0 : ClItems.Max(p => GetOrder(p));
                return MaxXh;
            }
        }

        internal class ClNumberGroup : ClNumberGroupBase
        {
            internal override int GetOrder(ClItem clItem)
            {
                return clItem.Xh;
            }

            public ClNumberGroup()
            {
            }
        }

        internal class BcClNumberGroup : ClNumberGroupBase
        {
            internal override int GetOrder(ClItem clItem)
            {
                return clItem.Xh;
            }

            public BcClNumberGroup()
            {
            }
        }

        internal class ClNumberGroupsDict
        {
            public ClNumberGroupsDict()
            {
            }
        }

        internal class ClNumberGroupsDict<TClNumberGroup> : ClNumberGroupsDict where TClNumberGroup : ClNumberGroupBase, new()
        {
            protected Dictionary<string, TClNumberGroup> _dictionary;

            public ClNumberGroupsDict()
            {
                _dictionary = new Dictionary<string, TClNumberGroup>();
            }

            public void Clear()
            {
                _dictionary.Clear();
            }

            internal int GetNoUseXh(string bh, int startxh)
            {
                TClNumberGroup group;
                // With no group for this key, no item uses any number, so startxh is returned
                // unchanged.
                if (!_dictionary.TryGetValue(GetGKey(bh), out group))
                    return startxh;
                return group.GetNoUseXh(startxh);
            }

            public virtual string GetGKey(string bm)
            {
                // Null and empty codes share one group.
                return bm ?? String.Empty;
            }

            public void Add(ClItem clItem)
            {
                string key = GetGKey(clItem.BH);
                TClNumberGroup group;
                if (!_dictionary.TryGetValue(key, out group))
                {
                    // The new() constraint on TClNumberGroup lets groups be created on first use
                    // of a key.
                    group = new TClNumberGroup();
                    _dictionary.Add(key, group);
                }
                // Duplicate items or duplicate Xh values are kept; they only make a number count
                // as used.
                group.ClItems.Add(clItem);
            }
        }

        internal class BcClNumberGroups : ClNumberGroupsDict<BcClNumberGroup>
        {
            /// <summary>
            /// Every code maps to the same key, so this dictionary never holds more than one group.
            /// </summary>
            public override string GetGKey(string bm)
            {
                return String.Empty;
            }

            public BcClNumberGroups()
            {
            }
        }

        internal class ClNumberGroups : ClNumberGroupsDict<ClNumberGroup>
        {
            public ClNumberGroups()
            {
            }
        }
    }
}
