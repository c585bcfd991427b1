/*
 * Keeps two lookup indexes over ClHzBaseItem objects, keyed by text built from each item's ClItem:
 * one from trimmed, upper-cased MC, GG and DW, and one that also adds DJ. FindClHzItem picks the
 * index by whether the price must match. AddNewItem puts an item into both so they stay in step,
 * and ClearCacheData empties both. After Dispose the finders are gone, so any further call throws
 * NullReferenceException.
 */
using RaldaZa.QD2013.QDCommon.Utils;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.材料
{
    public class HzClExtendInfosHelper : IDisposable
    {
        [NonSerialized]
        private ElementFinder<ClHzBaseItem> _clMcGgDwFinder;
        [NonSerialized]
        private ElementFinder<ClHzBaseItem> _clMcGgDwDjFinder;

        public HzClExtendInfosHelper(IEnumerable<ClHzBaseItem> items)
        {
            // Both finders index the same items, differing only in the key function.
            _clMcGgDwFinder = new ElementFinder<ClHzBaseItem>(items, GetMcGgDwHashCode, item => item.ClItem);
            _clMcGgDwDjFinder = new ElementFinder<ClHzBaseItem>(items, GetMcGgDwDjHashCode, item => item.ClItem);
        }

        private static string GetMcGgDwDjHashCode(ClItem clInfo)
        {
            // For example, " Steel ", "a", "t" and DJ 5 give "STEEL|A|T<5". DJ is formatted with
            // the current culture, and a null MC, GG or DW throws in Trim.
            return (clInfo.MC.Trim() + "|" + clInfo.GG.Trim() + "|" + clInfo.DW.Trim() + ""
                    + "<" + clInfo.DJ).ToUpper();
        }

        private static string GetMcGgDwHashCode(ClItem clInfo)
        {
            // The same values give "STEEL|A|T|"; the trailing '|' keeps this form apart from the
            // priced key.
            return (clInfo.MC.Trim() + "|" + clInfo.GG.Trim() + "|" + clInfo.DW.Trim() + "|"
                    ).ToUpper();
        }

        public ClHzBaseItem FinItemByMcGgDw(ClItem clInfo)
        {
            return _clMcGgDwFinder.FinElementByHashCode(clInfo);
        }
        public ClHzBaseItem FinItem(ClItem clInfo)
        {
            return _clMcGgDwDjFinder.FinElementByHashCode(clInfo);
        }

        /// <summary>
        /// 查找与 clInfo 相同的汇总材料：matchDj 为 true 时名称、规格、单位和单价都要相同，为 false 时不比单价
        /// </summary>
        public ClHzBaseItem FindClHzItem(ClItem clInfo, bool matchDj = true)
        {
            return matchDj ? FinItem(clInfo) : FinItemByMcGgDw(clInfo);
        }

        public void AddNewItem(ClHzBaseItem clHzItem)
        {
            // Both keys are computed from the same ClItem, so the item is findable with and
            // without its price.
            string mcggdwHashCode = GetMcGgDwHashCode(clHzItem.ClItem);
            string mcggdwdjHashCode = GetMcGgDwDjHashCode(clHzItem.ClItem);
            _clMcGgDwFinder.AddElementToHashCodeDic(clHzItem, mcggdwHashCode);
            _clMcGgDwDjFinder.AddElementToHashCodeDic(clHzItem, mcggdwdjHashCode);
        }

        /// <summary>
        /// 清空两个索引
        /// </summary>
        public void ClearCacheData()
        {
            _clMcGgDwFinder.Clear();
            _clMcGgDwDjFinder.Clear();
        }

        public void Dispose()
        {
            _clMcGgDwFinder = null;
            _clMcGgDwDjFinder = null;
        }
    }
}
