/*
 * Reads typed column values from a DataRow. FieldAs checks the column against the row's table and
 * converts a non-empty value with Convert.ChangeType, and FieldAsDefault, the params form and
 * FieldAsString build on it, in the same way as the IDataReader versions.
 */
using System;
using System.Data;
using System.Linq;

namespace RaldaZa.Framework.Extension {
    public static class DataRowExtensions {
        public static T FieldAs<T>(this DataRow dataRow, string fieldName) {
            // Unlike the reader versions, the name is checked with Table.Columns.Contains rather
            // than by scanning column names.
            if (!dataRow.Table.Columns.Contains(fieldName))
                throw OpResultUtils.ThrowIfDataNoCol(fieldName);

            var val = dataRow[fieldName];
            if (OpResultUtils.IsNullOrDBNULL(val)) {
                return default(T); //不出异常，也不处理
            } else {
                // A generic T such as int? converts to its first type argument and is cast back;
                // ChangeType throws for a value it cannot convert.
                var res = typeof(T).IsGenericType
                   ? (T)Convert.ChangeType(val, typeof(T).GetGenericArguments()[0])
                   : (T)Convert.ChangeType(val, typeof(T));
                return res;
            }
        }

        /// <summary>
        /// 取得列的值，为空时返回默认值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataRow"></param>
        /// <param name="fieldName"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static T FieldAsDefault<T>(this DataRow dataRow, string fieldName, T defValue) {
            // The row's indexer runs before FieldAs's check, so an unknown name throws the
            // DataRow's ArgumentException rather than the ThrowIfDataNoCol exception.
            if (OpResultUtils.IsNullOrDBNULL(dataRow[fieldName])) {
                return defValue;
            } else {
                return FieldAs<T>(dataRow, fieldName);
            }
        }

        /// <summary>
        /// 取得多个列的值，若不存在，则取默认值。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataRow"></param>
        /// <param name="fieldName">多个列名，返回第一个有效的</param>
        /// <returns></returns>
        public static T FieldAs<T>(this DataRow dataRow, params string[] fieldName) {
            // Names are tried in order; the first that is a column of the table and holds a
            // non-empty value is converted and returned.
            foreach (var field in fieldName) {
                if (dataRow.Table.Columns.Contains(field) && !OpResultUtils.IsNullOrDBNULL(dataRow[field]))
                    return dataRow.FieldAs<T>(field);
            }

            return (T)typeof(T).Default();
        }
        /// <summary>
        /// 取得多个列的值，若不存在，则取默认值。用"," 分开 
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="fieldName">用逗号分开的列名，返回第一个有效的</param>
        /// <returns></returns>
        public static string FieldAsString(this DataRow dataRow, string fieldName, string defValue = "") {
            var name = dataRow.Table.Columns.Contains(fieldName) ? dataRow.FieldAsDefault<string>(fieldName, null) : null;
            if (name.NotEmpty())
                return name;

            // Only the whole string is trimmed, so "Name, Title" tries " Title", with its leading
            // space, as the second column name.
            var fv = fieldName.Trim().Split(',');
            if (fv.Length > 1)
                foreach (var field in fv) {
                    name = dataRow.Table.Columns.Contains(field) ? dataRow.FieldAsDefault<string>(field, null) : null;
                    if (name.NotEmpty())
                        return name;
                }

            return defValue;
        }
    }
}
