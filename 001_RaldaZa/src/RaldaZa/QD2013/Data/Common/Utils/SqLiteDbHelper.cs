/*
 * Wraps one SQLite file with a single long-lived connection, built in the constructor from the
 * path and an optional password. Each execute method opens that connection when needed and leaves
 * it open until Close is called, so commands run one after another share it. The schema helpers
 * (GetSchema, GetReaderSchema, ExistColumn) and the script-driven CreateTables use the same
 * connection. The static IsSqliteOrgFile checks a file's first 16 bytes without opening a
 * connection.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

#endregion

namespace RaldaZa.QD2013.Data.Common.Utils
{
    public partial class SqLiteDbHelper : IDbHelper
    {
        /// <summary>
        /// IsSqliteOrgFile compares this with the first 16 bytes of a file.
        /// </summary>
        private static readonly byte[] SqliteHeaderBytes = new byte[]
        {
            0x53, 0x51, 0x4C, 0x69, 0x74, 0x65, 0x20, 0x66, 0x6F, 0x72, 0x6D, 0x61, 0x74, 0x20, 0x33, 0x00
        };

        private readonly SQLiteConnection _dbConn;
        private readonly string _connectionString;

        private readonly string _dbPath;

        private string _password;

        /// <summary>
        /// Works like memcmp: returns the difference at the first unequal byte, e.g. {1,2} against
        /// {1,5} gives -3, and otherwise the difference in length, so 0 means same length and same
        /// contents.
        /// </summary>
        static int MemoryCompare2(byte[] b1, byte[] b2)
        {
            int length = Math.Min(b1.Length, b2.Length);
            for (int i = 0; i < length; i++)
            {
                int diff = b1[i] - b2[i];
                if (diff != 0)
                    return diff;
            }

            return b1.Length - b2.Length;
        }

        private static bool IsSqliteOrgFile(Stream stream)
        {
            // A stream shorter than 16 bytes returns false at once; this early return is outside
            // the try, so the stream is not closed here.
            if (stream.Length < 16)
                return false;

            try
            {
                byte[] array = new byte[16];
                stream.Read(array, 0, 16);
                return MemoryCompare2(array, SqliteHeaderBytes) == 0;
            }
            finally
            {
                // After reading, the stream is closed whether or not the bytes match, so this
                // overload consumes the stream it is given.
                if (stream != null)
                    stream.Close();
            }
        }

        public static bool IsSqliteOrgFile(string fileName)
        {
            // FileShare.ReadWrite lets the check run while another connection holds the file open;
            // FileMode.Open throws if the file does not exist.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return IsSqliteOrgFile(stream);
            }
        }

        /// <summary>
        ///     修改数据库密码，未启用加密就先启用加密(仅修改数据库密码，需要重启才用生效)
        /// </summary>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public bool ChangePassword(string newPassword)
        {
            // A null or empty password means the file is not yet encrypted. ChangePassword needs an
            // open connection and either encrypts the plain file or rekeys an encrypted one.
            Open();
            if (string.IsNullOrEmpty(_password)) //未启用加密，先启用加密
            {
                _dbConn.ChangePassword(newPassword);
            }
            else //已经启用了，只需要修改口令
            {
                _dbConn.ChangePassword(newPassword);
            }

            // _password is read only by GetDBConnection at construction and by the check above, so
            // the stored value decides which branch a later call takes; the existing connection is
            // not rebuilt.
            _password = newPassword;
            return true;
        }

        /// <summary>
        /// The caller owns the returned reader and should dispose it; parameters may be null.
        /// </summary>
        public SQLiteDataReader ExecuteReader(string sqlStr, SQLiteParameter[] parameters)
        {
            Open();
            var command = new SQLiteCommand(sqlStr, _dbConn);
            if (parameters != null)
                command.Parameters.AddRange(parameters);
            return command.ExecuteReader();
        }


        /// <summary>
        ///     得到针对Sqllit的数据库链接字符
        /// </summary>
        /// <returns></returns>
        private string GetConnectionString()
        {
            // Only the data source goes into the string; a password is applied separately with
            // SetPassword.
            var connectionString = string.Format("data source ={0}", _dbPath);

            return connectionString;
        }

        /// <summary>
        ///     得到针对Sqllite的数据库链接对象
        /// </summary>
        /// <returns></returns>
        private SQLiteConnection GetDBConnection()
        {
            var connection = new SQLiteConnection(GetConnectionString());
            // The password has to be set before the connection is opened; with no password, the
            // file is opened unencrypted.
            if (!string.IsNullOrEmpty(_password))
                connection.SetPassword(_password);
            return connection;
        }

        public SqLiteDbHelper(string dbPath)
            : this(dbPath, null)
        {
        }

        /// <summary>
        /// </summary>
        /// <param name="dbPath">文件路径</param>
        /// <param name="pwd"></param>
        public SqLiteDbHelper(string dbPath, string pwd)
        {
            // These fields must be set first, because GetConnectionString and GetDBConnection read
            // _dbPath and _password.
            _dbPath = dbPath;
            _password = pwd;
            _connectionString = GetConnectionString();
            _dbConn = GetDBConnection();
        }

        /// <summary>
        /// 建立标准库的表（脚本 Data/Resources/Schema/StandardDb.sql 嵌在程序里；已有的表不动）
        /// </summary>
        public void CreateTables()
        {
            // The script comes from the embedded resource named by StandardDbSchema and runs as
            // one multi-statement ExecuteNonQuery; if the resource is absent,
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            using (var stream = typeof(SqLiteDbHelper).Assembly.GetManifestResourceStream(StandardDbSchema))
            using (var reader = new StreamReader(stream))
            {
                ExecuteNonQuery(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// 标准库建表脚本的资源名
        /// </summary>
        public const string StandardDbSchema = "RaldaZa.QD2013.Data.Resources.Schema.StandardDb.sql";


        /// <summary>
        ///     新建一个数据库文件
        /// </summary>
        public void CreateDbFile()
        {
            SQLiteConnection.CreateFile(_dbPath);
        }

        /// <summary>
        ///     新建一个数据库文件
        /// </summary>
        public void CreateDbFile(string dbPath)
        {
            // Creates the file at the given path only; this helper's connection still points at
            // _dbPath.
            SQLiteConnection.CreateFile(dbPath);
        }

        public void Open()
        {
            // Checking the state lets Open be called repeatedly, which every execute method relies
            // on.
            if (_dbConn.State != ConnectionState.Open)
                _dbConn.Open();
        }


        public void Close()
        {
            if (_dbConn.State != ConnectionState.Closed)
                _dbConn.Close();
        }

        public int ExecuteNonQuery(string sqlStr, IDataParameter[] parameters)
        {
            Open();
            using (var command = new SQLiteCommand(sqlStr, _dbConn))
            {
                if (parameters != null)
                    command.Parameters.AddRange(parameters);
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(string sqlStr)
        {
            Open();
            using (var command = new SQLiteCommand(sqlStr, _dbConn))
            {
                return command.ExecuteNonQuery();
            }
        }

        public int ExecuteNonQuery(IList<string> query, IList<IDataParameter[]> parameters)
        {
            Open();
            // All statements share one transaction: if any of them throws, disposing the
            // uncommitted transaction rolls back the earlier ones.
            using (var transaction = _dbConn.BeginTransaction())
            {
                var count = 0;
                for (int i = 0; i < query.Count; i++)
                {
                    using (var command = new SQLiteCommand(query[i], _dbConn, transaction))
                    {
                        // The parameter list may be null or shorter than the query list;
                        // statements without a matching non-null entry run without parameters. The
                        // return value sums the affected rows, e.g. three updates touching 2 rows
                        // each return 6.
                        if (parameters != null && i < parameters.Count && parameters[i] != null)
                            command.Parameters.AddRange(parameters[i]);
                        count += command.ExecuteNonQuery();
                    }
                }

                transaction.Commit();
                return count;
            }
        }

        public string ExecuteInsertQuery(string query, IDataParameter[] parameters)
        {
            {
                var str = "";
                Open();
                using (var command = new SQLiteCommand(query, _dbConn))
                {
                    if (parameters != null)
                        command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                    // LastInsertRowId is read on the same connection straight after the insert and
                    // is returned as text.
                    str = _dbConn.LastInsertRowId.ToString();
                }
                return str;
            }
        }

        public DataSet ExecuteDataSet(string sqlStr, string tableName, SQLiteParameter[] parameters)
        {
            // There is no Open call here: Fill opens the connection itself if it is closed and
            // closes it again afterwards, but leaves an already open connection open.
            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlStr, _dbConn))
            {
                if (parameters != null)
                    dataAdapter.SelectCommand.Parameters.AddRange(parameters);
                // The DataSet takes tableName as its own name; the filled table inside it gets the
                // adapter's default name.
                var dt = new DataSet(tableName);
                dataAdapter.Fill(dt);
                return dt;
            }
        }

        public DataSet ExecuteDataSet(string sqlStr, string tableName)
        {
            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlStr, _dbConn))
            {
                var dt = new DataSet(tableName);
                dataAdapter.Fill(dt);
                return dt;
            }
        }

        public IDataReader ExecuteReader(string sqlStr)
        {
            Open();
            var command = new SQLiteCommand(sqlStr, _dbConn);
            return command.ExecuteReader();
        }

        public DataTable ExecuteDataTable(string sqlStr, SQLiteParameter[] parameters)
        {
            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlStr, _dbConn))
            {
                if (parameters != null)
                    dataAdapter.SelectCommand.Parameters.AddRange(parameters);
                var dt = new DataTable();
                dataAdapter.Fill(dt);
                return dt;
            }
        }

        public DataTable ExecuteDataTable(string sqlStr)
        {
            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(sqlStr, _dbConn))
            {
                var dt = new DataTable();
                dataAdapter.Fill(dt);
                return dt;
            }
        }

        public object ExecuteScalar(string sqlStr, SQLiteParameter[] parameters)
        {
            {
                object obj;
                Open();
                using (var command = new SQLiteCommand(sqlStr, _dbConn))
                {
                    if (parameters != null)
                        command.Parameters.AddRange(parameters);
                    obj = command.ExecuteScalar();
                }
                return obj;
            }
        }

        public object ExecuteScalar(string sqlStr)
        {
            {
                object obj;
                Open();
                using (var command = new SQLiteCommand(sqlStr, _dbConn))
                {
                    obj = command.ExecuteScalar();
                }
                return obj;
            }
        }

        public DataTable GetSchema()
        {
            Open();
            return _dbConn.GetSchema("Tables");
        }

        public DataTable GetReaderSchema(string tableName)
        {
            Open();
            // The table name is wrapped in double quotes with any inner quotes doubled. SchemaOnly
            // returns column metadata without reading rows, so this also works on empty tables.
            var sqlStr = string.Format("SELECT * FROM \"{0}\"", tableName.Replace("\"", "\"\""));
            using (var command = new SQLiteCommand(sqlStr, _dbConn))
            using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                return reader.GetSchemaTable();
            }
        }

        public bool ExecuteExistColumnQuery(string sqlStr)
        {
            try
            {
                // Any SQLiteException, including a syntax error, reads as false, so this probe
                // cannot tell a missing column from a malformed statement.
                ExecuteScalar(sqlStr);
                return true;
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        public static IDbConnection GetSqlConnection(string sqlConnectionString)
        {
            // Returns a new, unopened connection that is separate from this helper's own.
            IDbConnection sqlConnection =
                new SQLiteConnection(sqlConnectionString);
            return sqlConnection;
        }


        /// <summary>
        /// 库的连接
        /// </summary>
        public SQLiteConnection Conn
        {
            get { return _dbConn; }
        }

        /// <summary>
        /// 表 tableName 中是否有列 columnName（不分大小写）
        /// </summary>
        public bool ExistColumn(string tableName, string columnName)
        {
            foreach (DataRow row in GetReaderSchema(tableName).Rows)
            {
                // Matches against the ColumnName column of the schema table, ignoring case, so Id
                // and ID count as the same column.
                if (string.Equals(row["ColumnName"].ToString(), columnName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 执行一条修改语句；source 说明修改的来由（记入日志）
        /// </summary>
        public int ExecuteNonQuery(string sqlStr, string source)
        {
            // The statement is logged before it runs, so it is logged even when execution then
            // fails.
            RaldaZa.Framework.Core.LogHelper.WriteExMessage(source + ": " + sqlStr);
            return ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 库文件路径
        /// </summary>
        public string DbPath
        {
            get { return _dbPath; }
        }
    }
}
