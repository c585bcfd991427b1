/*
 * Small extension helpers for the ration picker: typed reads from DataRow columns, node text,
 * wrapping any value in a ValueParser, and turning an html colour string into a Color.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额选择窗口用到的取值方法：行的列值、结点文字、值的解析、html 颜色
    /// </summary>
    public static class SelectRationExtensions
    {
        /// <summary>
        /// 行中 column 列的值；没有该列或为空时为 T 的默认值
        /// </summary>
        public static T GetValue<T>(this DataRow row, string column)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return default(T);
            // T must be a type Convert.ChangeType can produce, and the conversion uses the current
            // culture; for example, a cell holding "12" read as int gives 12.
            return (T)Convert.ChangeType(row[column], typeof(T));
        }

        public static string GetNodeText(this TreeNode node)
        {
            return node.Text;
        }

        public static ValueParser ToParser(this object value)
        {
            return new ValueParser(value);
        }

        public static Color ToColor(this string html)
        {
            // Empty input gives Color.Empty without calling FromHtml, which accepts forms such as
            // "#FF0000".
            return string.IsNullOrEmpty(html) ? Color.Empty : ColorTranslator.FromHtml(html);
        }
    }
}
