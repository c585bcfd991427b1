/*
 * Helpers around ADO.NET commands and parameter values. GetInformation renders a command as text,
 * and the ExecuteDataTable overloads copy a result set into a DataTable, either whole or as a
 * window of rows. ConvertHelp.ToType coerces a value to the CLR type its DbType maps to. None of
 * them opens or closes a connection, so the command's connection must already be open.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace RaldaZa.Framework.Core.DB
{
    public static class DbCommandExtensions
    {
        /// <summary>
        /// 命令的文字与各参数的名称和值，供日志与预览
        /// </summary>
        public static string GetInformation(this DbCommand command)
        {
            var text = new StringBuilder(command.CommandText);
            foreach (DbParameter parameter in command.Parameters)
            {
                object value = parameter.Value;
                text.Append(Environment.NewLine).Append(parameter.ParameterName).Append(" = ")
                    .Append(value == null || value == DBNull.Value ? "NULL" : value.ToString());
            }
            return text.ToString();
        }

        public static DataTable ExecuteDataTable(this DbCommand command)
        {
            var table = new DataTable();
            using (DbDataReader reader = command.ExecuteReader())
            {
                table.Load(reader);
            }
            return table;
        }

        /// <summary>
        /// 结果中从第 beginIdx 行(0 起)开始的至多 length 行；length 小于 1 时取到末尾
        /// </summary>
        public static DataTable ExecuteDataTable(this DbCommand command, int beginIdx, int length)
        {
            var table = new DataTable();
            using (DbDataReader reader = command.ExecuteReader())
            {
                // Columns are built by hand from the reader's names and field types, because rows
                // are added one by one rather than through Load.
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                int index = 0;
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    // index counts every row read, skipped or not. With beginIdx 2 and length 3,
                    // rows 0 and 1 are skipped, rows 2 to 4 are added, and reading row 5 hits the
                    // length check and stops; a beginIdx of 0 or less skips nothing.
                    if (index++ < beginIdx)
                        continue;
                    if (length > 0 && table.Rows.Count >= length)
                        break;
                    // values is reused for every row; Rows.Add copies its items into the new row,
                    // so earlier rows don't share the array.
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
            }
            return table;
        }
    }

    /// <summary>
    /// 参数值的转换
    /// </summary>
    public static class ConvertHelp
    {
        /// <summary>
        /// 把值(或参数的值)转为 DbType 对应的类型；null、DBNull 与转不了的空文本为 DBNull
        /// </summary>
        public static object ToType(object value, DbType dbType)
        {
            var parameter = value as IDataParameter;
            if (parameter != null)
                value = parameter.Value;
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            Type type = ClrType(dbType);
            // An unmapped DbType, such as Binary, Object or Xml, or a value already of the target
            // type comes back unchanged.
            if (type == null || type.IsInstanceOfType(value))
                return value;
            // Empty text for Int32 gives DBNull and "12" gives 12; non-empty text that can't be
            // parsed makes ChangeType throw FormatException, and parsing follows the current
            // culture's separators.
            if (value is string && ((string)value).Length == 0 && type != typeof(string))
                return DBNull.Value;
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
        }

        private static Type ClrType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.AnsiString:
                case DbType.AnsiStringFixedLength:
                case DbType.String:
                case DbType.StringFixedLength:
                case DbType.SByte:
                    return typeof(string);
                case DbType.Boolean: return typeof(bool);
                case DbType.Byte: return typeof(byte);
                case DbType.Int16: return typeof(short);
                case DbType.Int32: return typeof(int);
                case DbType.Int64: return typeof(long);
                case DbType.Single: return typeof(float);
                case DbType.Double: return typeof(double);
                case DbType.Currency:
                case DbType.Decimal:
                case DbType.VarNumeric:
                    return typeof(decimal);
                case DbType.Date:
                case DbType.DateTime:
                case DbType.DateTime2:
                case DbType.Time:
                    return typeof(DateTime);
                case DbType.Guid: return typeof(Guid);
                default: return null;
            }
        }
    }

    /// <summary>
    /// 文字判断
    /// </summary>
    public static class StrHelper
    {
        public static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}
