/*
 * Orders ListView items by one column, sortColumn, in the direction of sortOrder; the constructor
 * starts at column 0 with SortOrder.None, under which every branch returns 0. Column 0 compares
 * the items' Text ordinally. Any other column compares that subitem's text when both Tags are
 * strings, and otherwise tests the Tags as int, decimal and double, then tests only X's Tag for
 * true. Anything that isn't a ListViewItem compares equal to everything.
 */
using System.Collections;
using System.Windows.Forms;

namespace ListViewSorting
{
    /// <summary>
    /// 此类是一个IComparer接口的实现，用于提供两个ListView项之间的比较
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        /// <summary>ListView中被点击的列号</summary>
        private int sortColumn;
        /// <summary>排序方式，Ascending为升序，Descending为降序，None不排序</summary>
        private SortOrder sortOrder;
        /// <summary>保存当前排序列中各数的数据类型，在初始化或者改变列时，获取一次即可</summary>
        private object columnDataType;

        /// <summary>
        /// 重载Compare方法的构造函数
        /// </summary>
        public ListViewItemComparer()
        {
            //初始化默认的排序列
            sortColumn = 0;

            //初始化默认的排序方式是不排序
            sortOrder = SortOrder.None;
        }

        /// <summary>
        /// 如果x小于y，返回-1；如果x等于y，返回0；如果x大于y，返回1；如果类型不满足要求，返回0。
        /// 字符串类型的比较结果是string.Compare()
        /// </summary>
        /// <param name="x">第一个需要比较的类</param>
        /// <param name="y">第二个需要比较的类</param>
        public int Compare(object x, object y)
        {
            ListViewItem lviX, lviY;

            // 比较类型并转换
            if (x is ListViewItem && y is ListViewItem)
            {
                lviX = (ListViewItem)x;
                lviY = (ListViewItem)y;
            }
            else
            {
                return 0;
            }

            // 如果是第一列，直接比较Text属性
            if (0 == sortColumn)
            {
                // Column 0 is the item's own Text; CompareOrdinal compares char codes, so "B" (66)
                // sorts before "a" (97) in ascending order.
                switch (this.sortOrder)
                {
                    case SortOrder.Ascending:
                        return string.CompareOrdinal(lviX.Text, lviY.Text);
                    case SortOrder.Descending:
                        // Negating the ordinal result reverses the order: for "a" and "b"
                        // ascending gives a negative value and descending a positive one, so "b"
                        // comes first.
                        return -string.CompareOrdinal(lviX.Text, lviY.Text);
                    default:    // 不排序
                        return 0;
                }
            }
            else
            {
                // For the other columns, the Tag decides how to compare. When both Tags are
                // strings, the selected column's text is compared ordinally, not the Tag.
                string pro_name_check = lviX.Tag as string;
                string pro_name_check2 = lviY.Tag as string;
                // Both Tags must be strings; a Tag of any other type, or null, sends the pair to
                // the branch below.
                if (pro_name_check != null && pro_name_check2 != null)
                {
                    switch (this.sortOrder)
                    {
                        case SortOrder.Ascending:
                            // The subitem at sortColumn must exist in both items, as the SubItems
                            // indexer throws for an index past the last subitem.
                            return string.CompareOrdinal(lviX.SubItems[sortColumn].Text, lviY.SubItems[sortColumn].Text);
                        case SortOrder.Descending:
                            return -string.CompareOrdinal(lviX.SubItems[sortColumn].Text, lviY.SubItems[sortColumn].Text);
                        default:    // 不排序
                            return 0;
                    }
                }
                else
                {
                    // Each numeric test below needs both Tags to be strings that parse as that
                    // type; a non-string Tag gives null from "as string", which TryParse rejects.
                    object lv1obj, lv2obj;
                    // 比较两列的大小
                    if (int.TryParse((lv1obj = lviX.Tag) as string, out int x1) && int.TryParse((lv2obj = lviY.Tag) as string, out int y1))
                        switch (this.sortOrder)
                        {
                            // Ascending returns 1 when X's number is larger: 10 and 9 give 1, 9
                            // and 10 give -1.
                            case SortOrder.Ascending:
                                if (x1 > y1)
                                    return 1;
                                else if (x1 == y1)
                                    return 0;
                                else
                                    return -1;
                            // Descending tests x1 < y1 first, so 9 and 10 give 1 and the larger
                            // number comes first.
                            case SortOrder.Descending:
                                if (x1 < y1)
                                    return 1;
                                else if (x1 == y1)
                                    return 0;
                                else
                                    return -1;
                            default:    // 不排序
                                return 0;
                        }
                    else if (decimal.TryParse(lviX.Tag as string, out decimal x2) && decimal.TryParse(lviY.Tag as string, out decimal y2))
                        switch (this.sortOrder)
                        {
                            // The same three-way result for decimals; decimal.TryParse reads with
                            // the current culture, so the Tags' separators must match it.
                            case SortOrder.Ascending:
                                if (x2 > y2)
                                    return 1;
                                else if (x2 == y2)
                                    return 0;
                                else
                                    return -1;
                            case SortOrder.Descending:
                                if (x2 < y2)
                                    return 1;
                                else if (x2 == y2)
                                    return 0;
                                else
                                    return -1;
                            default:    // 不排序
                                return 0;
                        }
                    else if (double.TryParse(lviX.Tag as string, out double x3) && double.TryParse(lviY.Tag as string, out double y3))
                        switch (this.sortOrder)
                        {
                            // double.TryParse also reads with the current culture and takes
                            // exponents, so "1e3" counts as 1000.
                            case SortOrder.Ascending:
                                if (x3 > y3)
                                    return 1;
                                else if (x3 == y3)
                                    return 0;
                                else
                                    return -1;
                            case SortOrder.Descending:
                                if (x3 < y3)
                                    return 1;
                                else if (x3 == y3)
                                    return 0;
                                else
                                    return -1;
                            default:    // 不排序
                                return 0;
                        }
                    else if ((lv1obj = lviX.Tag) as bool? == true)
                        switch (this.sortOrder)
                        {
                            // Only X's Tag is read here: a boxed true puts X after Y when
                            // descending (1) and before it when ascending (-1).
                            case SortOrder.Descending:
                                return 1;
                            case SortOrder.Ascending:
                                return -1;
                            default:    // 不排序
                                return 0;
                        }
                    else
                        switch (this.sortOrder)
                        {
                            // Any other X Tag (false, null or another type) puts X after Y when
                            // ascending and before it when descending.
                            case SortOrder.Ascending:
                                return 1;
                            case SortOrder.Descending:
                                return -1;
                            default:    // 不排序
                                return 0;
                        }
                }
            }
        }
    }
}
