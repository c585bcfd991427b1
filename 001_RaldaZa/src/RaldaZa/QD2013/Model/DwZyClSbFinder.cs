/*
 * Finds the priced item (DwZyClSbItem) that matches a ClItem or a feature key, among the valid
 * items it was given. Four dictionaries group those items by different string keys. Each is built
 * by MyToLookup only when it is first needed. GetClByMcOrGg tries them in a fixed order and
 * returns the group from the first one that holds the key. GetByBhMcDwGgSlDj then picks an item in
 * that group by code or by Id, or builds a new item for marked quota items, and GetByGcTz tries a
 * list of keys in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model
{
    public class DwZyClSbFinder:IDwFinder
    {
        private readonly IEnumerable<DwZyClSbItem> _clSbItems; 
        private GcPayTaxMode _payTaxMode;

        /// <summary>
        /// Item groups, one for each key function below; each stays null until it is first built,
        /// and then its builded flag is set.
        /// </summary>
        private IDictionary<string, IEnumerable<DwZyClSbItem>> _mcggdwcl;
        private IDictionary<string, IEnumerable<DwZyClSbItem>> _mccl;
        private IDictionary<string, IEnumerable<DwZyClSbItem>> _ggcl;
        private IDictionary<string, IEnumerable<DwZyClSbItem>> _mcggcl;

        private bool _mcggdwbuilded;
        private bool _mcbuilded;
        private bool _ggbuilded;
        private bool _mcggbuilded;
        private object _lock;

        public IEnumerable<DwZyClSbItem> ClSbItems { get { return _clSbItems; } }

        public DwZyClSbFinder(IEnumerable<DwZyClSbItem> clSbItems, GcPayTaxMode payTaxMode)
        {
            // Where is lazy, so IsValid is checked again each time a lookup is built from this
            // sequence, not once here.
            this._clSbItems = clSbItems.Where(p=>p.IsValid);
            _payTaxMode = payTaxMode;
        }

        public static string GetMcHashKey(DwZyClSbItem clSbItem)
        {
            return GetHashKey(clSbItem);
        }

        public static string GetGgHashKey(DwZyClSbItem clSbItem)
        {
            // GG may be null; MyToLookup then leaves the item out of the spec lookup.
            return clSbItem.GG;
        }

        public static string GetMcGgHashKey1(DwZyClSbItem clSbItem)
        {
            return GetHashKey(clSbItem);
        }

        public static string GetMcGgHashKey2(DwZyClSbItem clSbItem)
        {
            return GetHashKey(clSbItem);
        }

        public static string GetMcGgDwHashKey(DwZyClSbItem clSbItem)//名称、规格型号、单位
        {
            return clSbItem.Id + clSbItem.MC + clSbItem.DW + clSbItem.GG + clSbItem.GgOld;
        }

        public static string GetHashKey(ClItem clSbItem)
        {
            return clSbItem.DefaultMc + clSbItem.DW + clSbItem.GG;
        }

        /// <summary>
        /// The same key for a priced item: its name, unit and specification.
        /// </summary>
        public static string GetHashKey(DwZyClSbItem clSbItem)
        {
            // The parts are joined with no separator, and a null part counts as empty. The result
            // is therefore never null, and every valid item appears in the lookups built from this
            // key.
            return clSbItem.MC + clSbItem.DW + clSbItem.GG;
        }

        private void BulidMcGgDwCache()
        {
            this._mcggdwcl = this._clSbItems.MyToLookup(GetMcGgDwHashKey);
        }

        private void BulidMcCache()
        {
            this._mccl = this._clSbItems.MyToLookup(GetMcHashKey);
        }

        private void BulidGgCache()
        {
            this._ggcl = this._clSbItems.MyToLookup(GetGgHashKey);
        }

        private void BulidMcGgCache()
        {
            this._mcggcl = this._clSbItems.MyToLookup(GetMcGgHashKey1);
        }

        public DwZyClSbItem GetByBhMcDwGgSlDj(ClItem clItem)
        {
            var key = GetHashKey(clItem);
            // The code to match: the area category followed by the item code.
            string bh = clItem.AreaCATEGORY + clItem.ItemCode;;
            IEnumerable<DwZyClSbItem> items;

            // Items not marked with ※ or * match on that code and on QdType, only within the first
            // lookup group that holds the key. If no item there matches, the result is null and
            // later lookups are not tried.
            if (clItem.ZYPH != "※" && clItem.ZYPH != "*")
            {
                if (GetClByMcOrGg(key, out items))
                {
                    return items.FirstOrDefault(p => p.BH == bh && Equals(p.QdType, clItem.QdType));
                }
                return null;
            }
            else if (clItem.Quota)
            {
                // Marked quota items get a fresh item that is never added to the lookups; its Id
                // is 0 (none) and IsNew is set. In 金额模式固定人材机 mode Sn and Dj are copied as they
                // are. Otherwise the item's Dj goes into Sn and Dj is 0.
                return new DwZyClSbItem
                {
                    Id = 0,
                    BH = bh,
                    MC = clItem.DefaultMc,
                    DW = clItem.DW,
                    GG = clItem.GgOld,
                    SL = clItem.Dge,
                    JSGS = clItem.Dge,
                    QdType = clItem.QdType,
                    
                    Sn = GcPayTaxMode.金额模式固定人材机 == this._payTaxMode ? clItem.Sn : clItem.DJ,

                    DJ = GcPayTaxMode.金额模式固定人材机 == this._payTaxMode ? clItem.DJ : 0,
                    Color = Colors.Black,

                    Zh = clItem.Zh,
                    Hbbz = clItem.Hbbz,
                    IsNew = true,
                    BaseZh = clItem.Zh,
                    BaseHbbz = clItem.Hbbz,
                };
            }

            // Marked non-quota items match on Id, compared in its string form to PropId.
            if (GetClByMcOrGg(key, out items))
            {
                return items.FirstOrDefault(p => p.Id.ToString()== clItem.PropId && Equals(p.QdType, clItem.QdType));
            }
            return null;
        }

        /// <summary>
        /// Tries the name+unit+spec lookup, then the spec-only lookup, then the other two, building
        /// each one just before its first use. A hit stops the search, so later lookups may never
        /// be built. Example: a ClItem with DefaultMc A, DW m and GG B gives key "AmB". It is found
        /// first if some item has MC A, DW m and GG B. Otherwise it is found in the spec lookup
        /// only if some item's GG is exactly "AmB". On false the out value is null.
        /// </summary>
        private bool GetClByMcOrGg(string key, out IEnumerable<DwZyClSbItem> dwZyClSbItems)
        {
            dwZyClSbItems = null;

            if (!this._mcggbuilded)
            {
                this.BulidMcGgCache();
                this._mcggbuilded = true;
            }
            if (this._mcggcl.TryGetValue(key, out dwZyClSbItems))
            {
                return true;
            }
            if (!this._ggbuilded)
            {
                this.BulidGgCache();
                this._ggbuilded = true;
            }
            if (this._ggcl.TryGetValue(key, out dwZyClSbItems))
            {
                return true;
            }
            if (!this._mcbuilded)
            {
                this.BulidMcCache();
                this._mcbuilded = true;
            }
            if (this._mccl.TryGetValue(key, out dwZyClSbItems))
            {
                return true;
            }
            if (!this._mcggdwbuilded)
            {
                this.BulidMcGgDwCache();
                this._mcggdwbuilded = true;
            }
            if (this._mcggdwcl.TryGetValue(key, out dwZyClSbItems))
            {
                return true;
            }
            return false;
        }

        public DwZyClSbItem GetByGcTz(string gctz, string qdmc, IEnumerable<string> newkeys)
        {
            // Keys are tried in order: feature text plus name, then the name alone, then each of
            // newkeys. The first key found in any lookup returns the first item of that group.
            var keys = new List<string>
                       {
                           gctz + qdmc,
                           qdmc,
                       };

            IEnumerable<DwZyClSbItem> items;
            foreach (var key in keys.Concat(newkeys))
            {
                if (GetClByMcOrGg(key, out items))
                {
                    return items.FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// For a single-entry list only, returns the text before the entry's last '_' ("x_y" gives
        /// "x"). Returns null when the entry or that prefix ends with a comma.
        /// </summary>
        private static string GetKey1(IList<string> tzList)
        {
            if (tzList.Count != 1) return null;

            var v1 = tzList[0];
            var v2 = v1.Substring(0, v1.LastIndexOf('_'));

            return v1.EndsWith(",") ? null : (v2.EndsWith(",") ? null : v2);
        }

        private static string GetKey2(IList<string> tzList)
        {
            return tzList.Count == 1 ? tzList[0] : null;
        }

        private static string GetKey3(IList<string> tzList)
        {
            return tzList.Count == 2 ? tzList[0] : null;
        }
    }

    public static class DwZyClSbLookup
    {
        /// <summary>The items grouped by their key (items without a key are left out).</summary>
        public static IDictionary<string, IEnumerable<T>> MyToLookup<T>(this IEnumerable<T> items, Func<T, string> key)
        {
            // key runs once in the filter and again in GroupBy. ToList fixes each group's members
            // when the lookup is built, so later changes to the source do not show in it.
            return items.Where(x => key(x) != null).GroupBy(key).ToDictionary(g => g.Key, g => (IEnumerable<T>)g.ToList());
        }
    }
}
