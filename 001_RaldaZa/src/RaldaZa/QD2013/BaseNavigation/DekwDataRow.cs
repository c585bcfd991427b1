/*
 * Pairs a ration number with its ration data and its use in a project, built either from one
 * project item or by looking the number up in the active project.
 */
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额列表的一行（按定额编号）及它在当前工程中的用量；编号相同即为同一行
    /// </summary>
    public class DekwDataRow
    {
        public string Bh { get; set; }

        public RationData RationData { get; set; }

        /// <summary>
        /// 工程中编号为 Bh 的第一个项目的数量、单价、合价；工程中没有时为 null
        /// </summary>
        public DekwUseData UseData { get; set; }

        public static DekwDataRow FromItem(XmItem item)
        {
            // Copies quantity SL, unit price DJ and total HJ into the use data; DekwPropInfo stays
            // null.
            return new DekwDataRow
            {
                Bh = item.BH,
                RationData = new RationData { BH = item.BH, MC = item.MC, DW = item.DW },
                UseData = new DekwUseData { Sl = item.SL, Jg = item.DJ, Jsz = item.HJ }
            };
        }

        /// <summary>
        /// 编号为 bh 的一行，用量取自当前工程中编号为 bh 的第一个项目
        /// </summary>
        public static DekwDataRow FromBh(string bh)
        {
            Document document = DekwDocument.ActiveProject;
            // Searches every item of every child, skips deleted items and takes the first match;
            // with no project or an empty number there is no search, and a miss keeps only the
            // number.
            XmItem item = document == null || string.IsNullOrEmpty(bh)
                ? null
                : document.Children.SelectMany(x => x.AllItems()).FirstOrDefault(x => !x.Deleted && x.BH == bh);
            return item == null ? new DekwDataRow { Bh = bh, RationData = new RationData { BH = bh } } : FromItem(item);
        }

        public override bool Equals(object obj)
        {
            var other = obj as DekwDataRow;
            // Only Bh counts, so rows with the same number but different use compare equal, and
            // two null numbers match; the hash treats null as empty to agree with this.
            return other != null && other.Bh == this.Bh;
        }

        public override int GetHashCode()
        {
            return (this.Bh ?? string.Empty).GetHashCode();
        }
    }
}
