/*
 * Runs queries through an existing SqLiteDbHelper; disposing the wrapper closes that helper. The
 * wrapper therefore owns the helper's lifetime from construction on.
 */
using System;
using System.Data;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 在一个库（SqLiteDbHelper）上查询，用完关闭库
    /// </summary>
    public class SqliteAccess : IDisposable
    {
        public enum OpenMode
        {
            ReadOnly,
            ReadWrite
        }

        private readonly SqLiteDbHelper _helper;

        /// <summary>
        /// The helper is stored as given and not opened here. Two wrappers sharing one helper would
        /// both close it.
        /// </summary>
        public SqliteAccess(SqLiteDbHelper helper)
        {
            _helper = helper;
        }

        public DataTable ExecuteDataTable(OpenMode mode, string sql, SQLiteParameter[] parameters)
        {
            return _helper.ExecuteDataTable(sql, parameters);
        }

        public void Dispose()
        {
            _helper.Close();
        }
    }
}
