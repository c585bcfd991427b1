/*
 * Holds fee-category entries and picks the one a fee parameter belongs to. An entry matches when
 * the parameter's GetDeBh() result starts with the entry's DeBh, or when the entry's DeBh is
 * empty. The entry with the longest matching prefix wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费率表中另存的元素列表的节点名
    /// </summary>
    public static class XmlNodeConst
    {
        /// <summary>
        /// 取费类别
        /// </summary>
        public const string CP_QFLB = "QFLB";
    }

    /// <summary>
    /// 取费类别：名称、工程类别编号（与费率项的 QFLB 对照），及所属定额编号的前缀
    /// </summary>
    [Serializable]
    public class QflbItem
    {
        public string Mc { get; set; }

        public int GcType { get; set; }

        /// <summary>
        /// 定额编号以它开头的取费参数属于本类别；空时不限定额
        /// </summary>
        public string DeBh { get; set; }
    }

    public static class QflbItemExtensions
    {
        /// <summary>
        /// 取费参数所属的类别：定额编号前缀最长的相符者；param 为 null 或无相符者时为 null
        /// </summary>
        public static QflbItem FindQflbItem(this IEnumerable<QflbItem> items, IQfParam param)
        {
            if (param == null)
                return null;
            // A null number becomes the empty string, so only entries with an empty DeBh can match
            // it.
            string deBh = param.GetDeBh() ?? "";
            // Example: with DeBh values "", "A" and "A1", number "A12" matches all three and "A1"
            // is returned, while "B3" matches only the empty one. OrderByDescending is stable, so
            // entries of equal length keep their input order.
            return items
                .Where(p => string.IsNullOrEmpty(p.DeBh) || deBh.StartsWith(p.DeBh, StringComparison.Ordinal))
                .OrderByDescending(p => (p.DeBh ?? "").Length)
                .FirstOrDefault();
        }
    }
}
