/*
 * Turns the rows returned by DataTable.Select into a standalone table with the same columns.
 */
using System.Data;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// DataTable.Select 结果的扩展方法
    /// </summary>
    public static class DataRowArrayExtensions
    {
        /// <summary>
        /// 把选出的行复制成新表（列结构取自第一行所在的表）；没有行时得空表
        /// </summary>
        public static DataTable sql2Dt(this DataRow[] rows)
        {
            if (rows == null || rows.Length == 0) return new DataTable();
            // Clone copies only the schema, with no rows; ImportRow then copies each row's values
            // and row state, so all rows must fit rows[0]'s schema.
            DataTable table = rows[0].Table.Clone();
            foreach (DataRow row in rows)
            {
                table.ImportRow(row);
            }
            return table;
        }
    }
}
