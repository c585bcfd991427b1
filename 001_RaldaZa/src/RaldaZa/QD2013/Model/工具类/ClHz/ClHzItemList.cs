/*
 * Holds the rows of a materials summary, with lookups by summary index or key and two ways to
 * collapse rows that stand for the same material. DoHzRepeat keeps one row per HashCode.
 * AllClhzMerge checks that every row matches the first, and MergeAll then folds all rows into that
 * first row.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总项列表
    /// </summary>
    public class ClHzItemList : List<ClHzItem>
    {
        /// <summary>
        /// 取汇总序号为 index 的第一项；没有时返回 false，item 为 null
        /// </summary>
        public bool TryGetValue(int index, out ClHzItem item)
        {
            // Null entries are skipped, and when several rows share the index the earliest in list
            // order wins.
            item = this.Find(x => x != null && x.Index == index);
            return item != null;
        }

        /// <summary>
        /// 键为 hashCode 的第一项；没有时为 null
        /// </summary>
        public ClHzItem FindByHashCode(string hashCode)
        {
            return this.Find(x => x != null && x.HashCode == hashCode);
        }

        /// <summary>
        /// 去掉重复的项（同一键只留第一项），返回留下各项的扩展信息
        /// </summary>
        public 材料.HzClExtendInfos DoHzRepeat()
        {
            var infos = new 材料.HzClExtendInfos();
            // GroupBy keeps first-seen order, so the earliest row for each key is the one kept and
            // the result follows list order.
            foreach (var item in this.Where(x => x != null).GroupBy(x => x.HashCode).Select(g => g.First()))
                infos.Add((材料.HzClExtendInfo)item);
            return infos;
        }

        /// <summary>
        /// 各项可否合并为一项：名称、规格相同，单位相同（不计数量前缀）
        /// </summary>
        public bool AllClhzMerge()
        {
            // An empty list counts as not mergeable.
            if (this.Count == 0)
                return false;
            ClHzItem first = this[0];
            // Units are compared through each row's LikeUnit against the first row's DW, not by
            // plain string equality.
            return this.All(x => x.MC == first.MC && x.GG == first.GG && x.LikeUnit(first.DW));
        }

        /// <summary>
        /// 把各项合并到第一项：数量相加，汇总的消耗量并入；其余各项不再显示（Visible 为假）。返回第一项
        /// </summary>
        public ClHzItem MergeAll()
        {
            // Needs at least one row; the first row is changed in place and returned.
            ClHzItem dest = this[0];
            foreach (ClHzItem item in this.Skip(1))
            {
                dest.SL += item.SL;
                // Consumption entries the first row already holds are not added again, while SL is
                // summed for every later row.
                dest.hlItems.AddRange(item.hlItems.Where(hl => !dest.hlItems.Contains(hl)));
                item.Visible = false;
            }
            return dest;
        }
    }
}
