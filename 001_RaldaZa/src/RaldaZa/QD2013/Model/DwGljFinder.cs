/*
 * Looks up priced material items (DwJgclItem) for materials and list features. It keeps the items
 * and the pay-tax mode given to the constructor and builds four dictionaries from them on demand,
 * keyed by trimmed name+spec+unit, name, spec, and name+spec; each builder runs once, guarded by
 * its own flag. Static helpers build the key strings, and GetKeysByGcTz turns a feature text into
 * candidate keys, preferring keys supplied by the caller over the derived ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.Model
{
    public class DwGljFinder : IDwFinder
    {
        private readonly IEnumerable<DwJgclItem> _clSbItems;
 
        public IEnumerable<DwZyClSbItem> ClSbItems
        {
            get
            {
                return null;
            }
        }
    public DwGljFinder(IEnumerable<DwJgclItem> clSbItems, GcPayTaxMode payTaxMode)
        {
            _clSbItems = clSbItems;
            _payTaxMode = payTaxMode;
          
        }

        #region Cache
        /// <summary>
        /// 用于获取材料主键
        /// </summary>
        private GcPayTaxMode _payTaxMode;

        /// <summary>
        /// 以名称+规格+单位
        /// </summary>
        private IDictionary<string, IEnumerable<DwJgclItem>> _mcggdwcl;
        /// <summary>
        /// 以名称
        /// </summary>
        private IDictionary<string, IEnumerable<DwJgclItem>> _mccl;
        /// <summary>
        /// 以规格
        /// </summary>
        private IDictionary<string, IEnumerable<DwJgclItem>> _ggcl;
        /// <summary>
        /// 以名称+规格
        /// </summary>
        private IDictionary<string, IEnumerable<DwJgclItem>> _mcggcl;

        private bool _mcggdwbuilded;
        private bool _mcbuilded;
        private bool _ggbuilded;
        private bool _mcggbuilded;


        private object _lock;

        /// <summary>
        /// 以名称+规格+单位
        /// </summary>
        public static string GetMcHashKey(DwJgclItem clSbItem)
        {
            // Joins trimmed name, spec and unit with fixed separator text; two items share this
            // key only when the three trimmed fields join to the same string.
            return clSbItem.MC.TrimCustom() + "Oocp" + clSbItem.GG.TrimCustom() + "ocP" + clSbItem.DW.TrimCustom();
        }

        /// <summary>
        /// 以规格比对
        /// </summary>
        public static string GetGgHashKey(DwJgclItem clSbItem)
        {
            // Uses the trimmed spec alone behind a fixed prefix, so items with the same spec share
            // one bucket whatever their name or unit.
            return 2.ToString() + "ocP" + clSbItem.GG.TrimCustom();
        }

        /// <summary>
        /// 以名称+规格
        /// </summary>
        public static string GetMcGgHashKey1(DwJgclItem clSbItem)
        {
            return clSbItem.MC.TrimCustom() + "Oocp" + clSbItem.GG.TrimCustom();
        }

        /// <summary>
        /// 以名称+规格1
        /// </summary>
        public static string GetMcGgHashKey2(DwJgclItem clSbItem)
        {
            // Joins name and spec with the digit 3 rather than the separator of GetMcGgHashKey1;
            // BulidMcGgCache computes both keys for every item.
            return clSbItem.MC.TrimCustom() + 3.ToString() + clSbItem.GG.TrimCustom();
        }

        /// <summary>
        /// 以名称+规格+单位
        /// </summary>
        public static string GetMcGgDwHashKey(DwJgclItem clSbItem)
        {
            return clSbItem.MC.TrimCustom() + "MGD" + clSbItem.GG.TrimCustom() + "MGD" + clSbItem.DW.TrimCustom();
        }

        public static string GetHashKey(ClItem clSbItem)
        {
            // Builds the same string as GetMcGgHashKey1 but from a ClItem, so a material and a
            // priced item with equal trimmed name and spec produce equal keys.
            return clSbItem.MC.TrimCustom() + "Oocp" + clSbItem.GG.TrimCustom();
        }

        private void BulidMcGgDwCache()
        {
            // Once the flag is set the dictionary is kept as built; items added to the source
            // afterwards do not reach this cache.
            if (_mcggdwbuilded) return;

            // The key repeats the formula of GetMcGgDwHashKey. ToLookup gathers equal keys first,
            // so ToDictionary never meets a duplicate key; a null item source makes ToLookup throw
            // ArgumentNullException.
            _mcggdwcl = _clSbItems
                .ToLookup(p =>  p.MC.TrimCustom() + "MGD" + p.GG.TrimCustom() + "MGD" + p.DW.TrimCustom())
                .ToDictionary(p => p.Key, p => p.Select(q => q));

            _mcggdwbuilded = true;
        }

        private void BulidMcCache()
        {
            if (_mcbuilded) return;

            _mccl = _clSbItems
                .ToLookup(p => p.MC.TrimCustom())
                .ToDictionary(p => p.Key, p => p.Select(q => q));

            _mcbuilded = true;
        }

        private void BulidGgCache()
        {
            if (_ggbuilded) return;

            _ggcl = _clSbItems
                .ToLookup(GetGgHashKey)
                .ToDictionary(p => p.Key, p => p.Select(q => q));

            _ggbuilded = true;
        }

        private void BulidMcGgCache()
        {
            if (_mcggbuilded) return;

            // Each item gets both name+spec keys. The groupings by the second key are unioned in
            // and flattened, but every pass regroups by Key1, so the finished dictionary is keyed
            // only by GetMcGgHashKey1 and its values are the items themselves.
            _mcggcl = _clSbItems
                 .Select(p => new { Key1 = GetMcGgHashKey1(p), Key2 = GetMcGgHashKey2(p), p })
                 .GroupBy(p => p.Key1)
                 .Union(
                    _clSbItems
                     .Select(p => new { Key1 = GetMcGgHashKey1(p), Key2 = GetMcGgHashKey2(p), p })
                     .GroupBy(p => p.Key2))
                     .SelectMany(p => p.Select(q => q))
                     .GroupBy(p=>p.Key1)
                     .Union(_clSbItems.Select(p => new { Key1 = GetMcGgHashKey1(p), Key2 = GetMcGgHashKey2(p), p }).GroupBy(p => p.Key2))
                     .SelectMany(p => p.Select(q => q))
                 .GroupBy(p => p.Key1)
                 .ToDictionary(p => p.Key, p => p.Select(q => q.p));

            _mcggbuilded = true;
        }

        #endregion


        public DwJgclItem GetByBhMcDwGgSlDj(ClItem clItem)
        {
            return null;
        }

        private bool GetClByMcOrGg(string key, out IEnumerable<DwJgclItem> dwZyClSbItems)
        {
            dwZyClSbItems = null;
            return false;
        }

        private bool GetClByMcOrGgEx(string key, out IEnumerable<DwJgclItem> dwZyClSbItems)
        {
            dwZyClSbItems = null;
            return false;
        }

        #region 获取基价材料

        public DwZyClSbItem GetByGcTz(string gctz, string qdmc, IEnumerable<string> newkeys)
        {
            gctz = gctz.TrimCustom();
            qdmc = qdmc.TrimCustom();

            return null;
        }

        private static string GetKey1(IList<string> tzList)
        {
            // Returns null unless IsAll accepts every entry as non-blank; the key then reads
            // entries 0 to 2, so A, B, C gives 1ABC8.
            if (!tzList.IsAll(p => !string.IsNullOrWhiteSpace(p)))
                return null;

            return 1.ToString() + tzList[0] + tzList[1] + tzList[2] + 8;
        }

        private static string GetKey2(IList<string> tzList)
        {
            // Entry 2 may be blank because the test also passes where IndexOf first finds the
            // entry at index 2; the key skips entry 2, so A, B, blank, D gives 1AB9D.
            if (!tzList.IsAll(p => !string.IsNullOrWhiteSpace(p) || tzList.IndexOf(p) == 2))
                return null;

            return 1.ToString() + tzList[0] + tzList[1] + 9 + tzList[3];
        }

        private static string GetKey3(IList<string> tzList)
        {
            // Entries 2 and 3 may be blank in the same way, and the key uses only entries 0 and 4,
            // so A, B, blank, blank, E gives 1A14E.
            if (!tzList.IsAll(p => !string.IsNullOrWhiteSpace(p)
            || tzList.IndexOf(p) == 2 || tzList.IndexOf(p) == 3))
                return null;

            return 1.ToString() + tzList[0] + "14" + tzList[4];
        }

        public static string GetKeysByGcTz(IEnumerable<string> newkeys)
        {
            return null;
        }

        public static List<string> GetKeysByGcTz(string gctz,string qdmc, IEnumerable<string> newkeys)
        {
            // Fallback key, built from fixed parts around the feature text and the list name; it
            // is used when parsing fails or no partial key is produced.
            var key = 1.ToString() + 16 + "10" + 15 + 2 + 17 + gctz + "GC01" + qdmc + 7 + 15 + 4 + 20 + "ZHONGBEIDI";

            IList<string> tzList;

            // If TryFormatEtor cannot split the feature text, only the fallback key is returned
            // and newkeys is ignored.
            if (!gctz.TryFormatEtor(out tzList))
                return new List<string>() { key };

            var ret = new List<string>();

            var key1 = GetKey1(tzList);
            if (key1 != null)
                ret.Add(key1);
            var key2 = GetKey2(tzList);
            if (key2 != null)
                ret.Add(key2);
            var key3 = GetKey3(tzList);
            if (key3 != null)
                ret.Add(key3);

            // Keys are added in the order key1, key2, key3, and the fallback is added only when
            // none of them was produced.
            if (ret.Count == 0)
                ret.Add(key);

            // A non-empty newkeys replaces the derived keys entirely; Count() enumerates newkeys
            // here and ToList enumerates it again.
            if (newkeys != null && newkeys.Count() > 0)
            {
                return newkeys.ToList();
            }
            return ret;
        }

        #endregion
    }
}
