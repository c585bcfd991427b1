/*
 * Wraps an IDataReader so columns can be looked up by name through a name-to-ordinal dictionary
 * built on first use, and offers the same typed getters as the IDataReader extensions on top of
 * it. ExistField, the string indexer and GetColByFieldName all go through Name2Col, so they share
 * its fallback to OpResultUtils.StandCols for names the reader does not have.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.Framework.Extension {
    public class DataReaderHelper {
        /// <summary>
        /// Column name to ordinal, built lazily by Name2Col from the reader's columns at that
        /// moment; if the reader later moves to another result set, the map still holds the first
        /// set's columns.
        /// </summary>
        private Dictionary<string, int> _colInts;

        readonly System.Data.IDataReader _reader;
        public DataReaderHelper(System.Data.IDataReader reader) {
            _reader = reader;
        }

        private int Name2Col(string name) {
            // The map is rebuilt whenever it is empty, so for a reader with no columns this loop
            // runs on every lookup. Duplicate column names, such as a join returning two "Id"
            // columns, make Add throw ArgumentException.
            if (_colInts == null || _colInts.Count == 0) {
                _colInts = new Dictionary<string, int>();
                for (int i = 0; i < _reader.FieldCount; i++) {
                    _colInts.Add(_reader.GetName(i), i);
                }
            }

            if (_colInts.ContainsKey(name))
                return _colInts[name];

            // A name the reader lacks gives its position in StandCols, or -1 if it is not there
            // either; that position is not checked against the reader's columns, so ExistField
            // reports true for any name StandCols holds.
            return OpResultUtils.StandCols.IndexOf(name);
        }

        public bool ExistField(string name) {
            var i = Name2Col(name);
            return i != -1;
        }

        public int GetColByFieldName(string name) {
            return Name2Col(name);
        }

        public object this[string name] {
            get {
                // A -1 from Name2Col is passed straight to the reader's positional indexer.
                int i = Name2Col(name);
                return _reader[i];
            }
        }

        public object this[int i] {
            get { return _reader[i]; }
        }

        /// <summary>
        /// The column's value as text, as DataRow's row[name].ToString() gives it: "" for a NULL
        /// (DBNull) column.
        /// </summary>
        public string GetValue(string name) {
            object value = this[name];
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>
    /// Same lookups as the IDataReader extensions, but column checks use the helper's cached map
    /// and its StandCols fallback instead of a scan of names.
    /// </summary>
    public static class DataReaderHelperExtensions {
        /// <summary>
        /// 取得列的值，为空时返回默认值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <param name="fieldName"></param>
        /// <param name="defValue">为空时，需要指定默认值</param>
        /// <returns></returns>
        public static T FieldAsDefault<T>(this DataReaderHelper dr, string fieldName, T defValue) {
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
        public static T FieldAs<T>(this DataReaderHelper dataRow, string fieldName) {
            if (!dataRow.ExistField(fieldName))
                throw OpResultUtils.ThrowIfDataNoCol(fieldName);

            var val = dataRow[fieldName];
            if (OpResultUtils.IsNullOrDBNULL(val)) {
                return default(T); //不出异常，也不处理
            } else {
                // For a generic T the value is converted to its first type argument, e.g. int?
                // takes ChangeType(val, int) and is then cast back to int?.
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
        public static T FieldAs<T>(this DataReaderHelper dataRow, params string[] fieldName) {
            // Names are tried in order, and the first non-null value wins. A name that is not a
            // column is skipped.
            foreach (var field in fieldName) {
                if (dataRow.ExistField(field) && !OpResultUtils.IsNullOrDBNULL(dataRow[field]))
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
        public static string FieldAsString(this DataReaderHelper dataRow, string fieldName, string defValue = "") {
            var name = dataRow.ExistField(fieldName) ? dataRow.FieldAsDefault<string>(fieldName, null) : null;
            if (name.NotEmpty())
                return name;

            // Pieces are not trimmed, so in "Name, Title" the second piece keeps its leading space
            // and matches only a column named " Title".
            var fv = fieldName.Trim().Split(',');
            if (fv.Length > 1)
                foreach (var field in fv) {
                    name = dataRow.ExistField(field) ? dataRow.FieldAsDefault<string>(field, null) : null;
                    if (name.NotEmpty())
                        return name;
                }
            return defValue;
        }

        public static T Get<T>(this DataReaderHelper reader, string field) {
            object val = reader[field];
            // The value is unboxed without conversion, so its stored type must be T itself, or T's
            // underlying type when T is nullable.
            if (val == null || val is DBNull)
                return (T)typeof(T).Default();
            return (T)val;
        }
    }
}
