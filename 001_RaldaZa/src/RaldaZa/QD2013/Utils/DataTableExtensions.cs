/*
 * Adds a text column to a DataTable and writes one value into every existing row.
 */
using System.Data;

namespace RaldaZa.QD2013.Utils
{
    /// <summary>
    /// 表的补充操作
    /// </summary>
    public static class DataTableExtensions
    {
        /// <summary>
        /// 加一个文本列 columnName（已有时沿用），每行填 value；table 为 null 时不做
        /// </summary>
        public static void AddStringColumnAndFillData(this DataTable table, string columnName, string value)
        {
            if (table == null)
                return;
            // DataColumnCollection.Contains ignores case, so "Name" reuses a column "name", and a
            // reused column keeps its own type.
            if (!table.Columns.Contains(columnName))
                table.Columns.Add(columnName, typeof(string));
            // With no rows the column is still added.
            foreach (DataRow row in table.Rows)
                row[columnName] = value;
        }
    }
}
