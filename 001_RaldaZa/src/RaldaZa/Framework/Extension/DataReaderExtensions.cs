/*
 * Reads typed values and whole objects out of an IDataReader. FieldAs checks the column with
 * ExistField, treats a value that OpResultUtils.IsNullOrDBNULL accepts as empty, and converts the
 * rest with Convert.ChangeType; FieldAsDefault, the params form and FieldAsString build on it,
 * trying names in order. ToList maps each row onto a new TResult by matching column names to
 * writable properties, and ToStrList collects the first column of each row. Once past their
 * checks, both read the reader to its end and close it, so it cannot be read again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace RaldaZa.Framework.Extension {
    public static class DataReaderExtensions {
        /// <summary>
        /// 取得列的值，为空时返回默认值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <param name="fieldName"></param>
        /// <param name="defValue">为空时，需要指定默认值</param>
        /// <returns></returns>
        public static T FieldAsDefault<T>(this IDataReader dr, string fieldName, T defValue) {
            // dr[fieldName] is read before any column check, so an unknown name fails in the
            // reader's indexer here rather than with the ThrowIfDataNoCol exception that FieldAs
            // raises.
            if (OpResultUtils.IsNullOrDBNULL(dr[fieldName])) {
                return defValue;
            } else {
                return FieldAs<T>(dr, fieldName);
            }
        }

        /// <summary>
        /// 取得列的值，为空时返回默认值；列不存在时引发异常
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataRow"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static T FieldAs<T>(this IDataReader dataRow, string fieldName) {
            // ExistField scans the columns with an exact, case-sensitive match, so "name" does not
            // find a column "Name".
            if (!dataRow.ExistField(fieldName))
                throw OpResultUtils.ThrowIfDataNoCol(fieldName);

            var val = dataRow[fieldName];
            if (OpResultUtils.IsNullOrDBNULL(val)) {
                return default(T); //不出异常，也不处理
            } else {
                // For a generic T the value is converted to its first type argument and then cast:
                // a long 5 read as int? becomes ChangeType(5L, int) = 5, which unboxes to the int?
                // 5. A value ChangeType cannot convert makes it throw.
                var res = typeof(T).IsGenericType
                   ? (T)Convert.ChangeType(val, typeof(T).GetGenericArguments()[0])
                   : (T)Convert.ChangeType(val, typeof(T));
                return res;
            }
        }

        /// <summary>
        /// 取得多个列的值，若不存在，则取默认值。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataRow"></param>
        /// <param name="fieldName">多个列名，返回第一个有效的</param>
        /// <returns></returns>
        public static T FieldAs<T>(this IDataReader dataRow, params string[] fieldName) {
            // Names are tried in order, and the first column with a non-null value wins. A name
            // that is not a column is skipped.
            foreach (var field in fieldName) {
                if (dataRow.ExistField(field) && !OpResultUtils.IsNullOrDBNULL(dataRow[field]))
                    return dataRow.FieldAs<T>(field);
            }

            // Reached when no name was a column with a value, including when no names were passed;
            // the result is whatever Default() gives for T.
            return (T)typeof(T).Default();
        }

        /// <summary>
        /// 取得多个列的值，若不存在，则取默认值。用"," 分开 
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="fieldName">用逗号分开的列名，返回第一个有效的</param>
        /// <returns></returns>
        public static string FieldAsString(this IDataReader dataRow, string fieldName, string defValue = "") {
            // The whole string is tried first as one column name, so a column literally named
            // "a,b" is found before the list is split.
            var name = dataRow.ExistField(fieldName) ? dataRow.FieldAsDefault<string>(fieldName, null) : null;
            if (name.NotEmpty())
                return name;

            // Only the whole string is trimmed, not the pieces: "Name, Title" splits into "Name"
            // and " Title", and the leading space keeps the second from matching a column "Title".
            // A string without a comma goes straight to defValue.
            var fv = fieldName.Trim().Split(',');
            if (fv.Length > 1)
                foreach (var field in fv) {
                    name = dataRow.ExistField(field) ? dataRow.FieldAsDefault<string>(field, null) : null;
                    if (name.NotEmpty())
                        return name;
                }
            return defValue;
        }

        /// <summary>
        /// 实现 TResult 和 IDataReader 转换 
        /// </summary>
        /// <typeparam name="TResult">泛型类型</typeparam>
        /// <param name="dr">读取器对象</param>
        /// <param name="field2PropFunc">字段表到属性的转换</param>
        /// <returns></returns>
        public static List<TResult> ToList<TResult>(this IDataReader dr
            , Func<string, string> field2PropFunc = null
            , Func<TResult, bool> isCanAddFunc = null)
            where TResult : new() {
            // A null reader throws a plain Exception before anything else is done.
            if (dr == null) throw new Exception("djalls");

            Type type = typeof(TResult);

            var list = new List<TResult>();
            // Types that are neither public nor nested public get an empty list, and in that case
            // the reader is returned unread and not closed.
            if (type.IsPublic == false && type.IsNestedPublic == false)
                return list;

            // The function is applied to each property name to give the column it is read from;
            // e.g. a function turning "UserName" into "user_name" binds that property to column
            // user_name. Without one, names must be equal.
            if (field2PropFunc == null)
                field2PropFunc = (k) => k;

            var props = new Dictionary<string, PropertyInfo>();
            foreach (var p in type.GetProperties().Where(p => p.CanWrite)) {
                // Two properties that map to the same key make Dictionary.Add throw
                // ArgumentException.
                props.Add(field2PropFunc(p.Name), p);
            }

            List<string> fields = null;

            while (dr.Read()) {
                var record = new TResult();
                // Column names are taken once, at the first row, and kept only where they equal a
                // mapped key exactly, case included; with no rows, fields stays null and the loop
                // body never runs.
                if (fields == null) {
                    fields = new List<string>(dr.GetColumnNames());
                    fields = fields.Intersect(props.Keys).ToList();
                }

                foreach (var field in fields) {
                    PropertyInfo prop = props[field];
                    object value = dr[field];
                    // A null cell leaves the property at whatever the TResult constructor set.
                    if (OpResultUtils.IsNullOrDBNULL(value))
                        continue;

                    // Nullable properties are converted to their underlying type, so an int?
                    // property takes the same path as int.
                    Type propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    // A long going into a DateTime property is read as ticks; an enum property
                    // takes its number through Enum.ToObject; any other mismatched IConvertible
                    // goes through Convert.ChangeType, e.g. a decimal 3 into an int property
                    // becomes 3. A mismatched value that is not IConvertible reaches SetValue
                    // unchanged, which then throws ArgumentException.
                    if (propType == typeof(DateTime) && value is long)
                        value = new DateTime((long)value);
                    else if (propType.IsEnum && !propType.IsInstanceOfType(value))
                        value = Enum.ToObject(propType, value);
                    else if (!propType.IsInstanceOfType(value) && value is IConvertible)
                        value = Convert.ChangeType(value, propType);

                    prop.SetValue(record, value, null);
                }

                // The filter sees the fully filled record; a null filter keeps every row.
                if (isCanAddFunc == null || isCanAddFunc(record))
                    list.Add(record);
            }

            // The reader is closed and disposed only on this normal path; an exception thrown
            // during the loop leaves it open.
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// 将每行第一列的值读成字符串列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static List<string> ToStrList(this IDataReader dr) {
            var list = new List<string>();
            while (dr.Read()) {
                // Convert.ToString turns a DBNull cell into "".
                list.Add(Convert.ToString(dr[0]));
            }

            dr.Close();
            return list;
        }

        public static T Get<T>(this IDataReader reader, string field) {
            object val = reader[field];
            // No conversion is done: the value is unboxed straight to T, so reading a long column
            // with Get<int> throws InvalidCastException.
            if (val == null || val is DBNull)
                return (T)typeof(T).Default();
            return (T)val;
        }
        public static bool ExistField(this IDataReader reader, string field) {
            // This is a linear search on every call; FieldAs and FieldAsString call it once for
            // each name they try.
            for (int i = 0; i < reader.FieldCount; i++) {
                if (field == reader.GetName(i))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The value of the named column as the reader gives it (DBNull for a null cell).
        /// </summary>
        public static object GetValue(this IDataRecord reader, string field) {
            return reader[field];
        }
    }
}
