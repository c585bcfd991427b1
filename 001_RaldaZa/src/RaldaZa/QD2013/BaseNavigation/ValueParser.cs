/*
 * Wraps one value and converts it on demand: to a number parsed in invariant culture, to text with
 * "" for null or DBNull, to a column-to-value dictionary when it is a DataRow, or to a DekwDataRow
 * keyed by the row's Bh column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 把一个值（文字、数据行）解析成数、文字、列值字典或定额行
    /// </summary>
    public class ValueParser
    {
        private readonly object _value;

        public ValueParser(object value)
        {
            this._value = value;
        }

        /// <summary>
        /// 值作为数；不是数时为 0
        /// </summary>
        public double ParserDouble()
        {
            double d;
            // Invariant culture with NumberStyles.Float: "1.5" gives 1.5 and "1e3" gives 1000, but
            // "1,5", null and DBNull all give 0.
            return double.TryParse(Convert.ToString(this._value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// 值作为文字；null 或空值时为 ""
        /// </summary>
        public string ParserStringIfEmptyStr()
        {
            return this._value == null || this._value == DBNull.Value ? string.Empty : Convert.ToString(this._value);
        }

        /// <summary>
        /// 数据行的列名与列值
        /// </summary>
        public Dictionary<string, object> ParserDict()
        {
            var dict = new Dictionary<string, object>();
            var row = this._value as DataRow;
            if (row == null)
                return dict;
            // DBNull cells are kept as DBNull.Value rather than converted to null.
            foreach (DataColumn column in row.Table.Columns)
                dict[column.ColumnName] = row[column];
            return dict;
        }

        /// <summary>
        /// 数据行所示的定额（按编号）及其在当前工程中的用量
        /// </summary>
        public DekwDataRow ParserDekwDataRow()
        {
            var row = this._value as DataRow;
            // A value that is not a row passes null to FromBh; a row without the ExcelCenterKey.Bh
            // column throws ArgumentException from the indexer.
            return DekwDataRow.FromBh(row == null ? null : row[ExcelCenterKey.Bh].ToParser().ParserStringIfEmptyStr());
        }
    }
}
