using System;
using System.Data;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 扩展方法类
    /// </summary>
    public static class DataRowExtensions2
    {
        /// <summary>
        /// 指定的列的值， 转化为指定类型的值。
        /// 
        /// 等价于   DataRow.Field&lt;&gt;()方法，
        /// 只不过 bool类型 允许用 "1"表示
        /// </summary>
        public static T ValueAs<T>(this DataRow row, string columnName)
        {
            // This check runs first so a missing column reports this message rather than the
            // ArgumentException the row indexer would throw.
            if (row.Table.Columns[columnName] == null)
                throw new Exception(string.Format("在列[{0}]因表中无此列.", columnName));

            var x = row[columnName];
            // DBNull becomes default(T). That is null for reference and nullable types, and 0 or
            // false for value types.
            if (x == DBNull.Value)
                return default(T);
            var s = x as string;
            // Only the exact strings "1" and "0" are mapped here, so "1" gives true. Other
            // strings, such as "True", go on to Convert.ChangeType.
            if (typeof(T) == typeof(bool) && s != null && (s == "1" || s == "0"))
                return (T)(object)(s == "1");
            // Convert.ChangeType cannot target Nullable types, so for T such as int? the
            // underlying type is used and the boxed result unboxes to T.
            return (T)Convert.ChangeType(x, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }
    }
}
