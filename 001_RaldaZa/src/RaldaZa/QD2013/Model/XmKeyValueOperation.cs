/*
 * Reads an item's feature list and renumbers the features separately within each parent.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目特征（XmTz.XmTzItems）的操作
    /// </summary>
    public static class XmKeyValueOperation
    {
        /// <summary>
        /// 项目的特征列表；项目或其特征为空时为空
        /// </summary>
        public static GcKeyValueList<XmTzItem> GetTzxx(XmItem xmItem)
        {
            return xmItem == null || xmItem.XmTz == null ? null : xmItem.XmTz.XmTzItems;
        }

        /// <summary>
        /// 按特征在列表中的顺序重排序号：同一上级（ParentGC）的各特征的 XH 依次为 1、2、3…
        /// </summary>
        public static void OrderByTzxx(XmItem xmItem)
        {
            GcKeyValueList<XmTzItem> list = GetTzxx(xmItem);
            if (list == null)
                return;
            var counts = new Dictionary<string, int>();
            foreach (XmTzItem item in list)
            {
                // A null parent or parent key groups under the empty string, so all top-level
                // features share one numbering.
                string parentKey = item.ParentGC == null || item.ParentGC.Key == null ? string.Empty : item.ParentGC.Key;
                int count;
                counts.TryGetValue(parentKey, out count);
                counts[parentKey] = ++count;
                // Example: features with parents A, B, A, null get XH "1", "1", "2", "1". Each
                // number counts within its parent, not by list position.
                item.XH = count.ToString();
            }
        }
    }
}
