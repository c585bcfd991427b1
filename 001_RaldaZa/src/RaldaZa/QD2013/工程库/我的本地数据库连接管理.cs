/*
 * Lends out and takes back a single SQLite connection object, so each caller works on one open
 * database file at a time. GetSqliteSharedConnection hands out the idle connection if there is
 * one, or else a new one. It also clears the idle slot, so two borrowers never hold the same
 * object. ReturnSqliteSharedConnection closes whatever database the object still has open and then
 * puts it back as the idle one. SqliteSharedConnection keeps at most one open SQLiteConnection and
 * returns false or null instead of throwing when opening or querying fails.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace RaldaZa.QD2013.工程库
{
    /// <summary>
    /// 我的本地工程数据库的连接：各工程数据库共用一个 SQLite 连接
    /// </summary>
    public static class 我的本地数据库连接管理
    {
        /// <summary>
        /// The one instance every caller goes through, so borrowing and returning meet in the same
        /// idle slot.
        /// </summary>
        public static readonly DbFileConnectionSharedSet dbFileConnectionSharedSet = new DbFileConnectionSharedSet();
    }

    /// <summary>
    /// 共用的工程数据库连接：借出、归还，及工程所在的文件夹
    /// </summary>
    public class DbFileConnectionSharedSet
    {
        private readonly object _lock = new object();
        /// <summary>
        /// At most one idle connection; it is null before the first return and while the object is
        /// lent out.
        /// </summary>
        private SqliteSharedConnection _connection;

        public SqliteSharedConnection GetSqliteSharedConnection()
        {
            lock (_lock)
            {
                // Taking the object and clearing the slot happen under one lock, so two threads
                // borrowing at once get two different objects.
                var connection = _connection ?? new SqliteSharedConnection();
                _connection = null;
                return connection;
            }
        }

        public void ReturnSqliteSharedConnection(SqliteSharedConnection connection)
        {
            if (connection == null)
                return;
            // The database is closed before the object is cached, so the next borrower never
            // inherits an open file; this runs outside the lock because it touches only this
            // object.
            connection.CloseDocument();
            lock (_lock)
            {
                // A connection returned earlier and not borrowed since is replaced here; it was
                // already closed on its own return.
                _connection = connection;
            }
        }

        /// <summary>
        /// 工程数据库所在的文件夹：选中的是文件夹时为它本身，是文件时为其所在文件夹
        /// </summary>
        public string GetPath(string path)
        {
            // An existing folder is kept as is; anything else is treated as a file path and cut to
            // its folder, for example a path ending in "\p\a.db" gives the path ending in "\p".
            return Directory.Exists(path) ? path : Path.GetDirectoryName(path);
        }
    }

    /// <summary>
    /// 一次打开一个工程数据库的 SQLite 连接
    /// </summary>
    public class SqliteSharedConnection
    {
        private SQLiteConnection _connection;

        /// <summary>
        /// 打开 connectStr 所指的工程数据库（handle 为打开它的一方）；数据库文件不存在或打不开时为 false
        /// </summary>
        public bool OpenDocument(string handle, string connectStr)
        {
            // Closing first keeps at most one database open per object, even when a call fails
            // further down.
            CloseDocument();
            var builder = new SQLiteConnectionStringBuilder(connectStr);
            // Checking the file up front makes a missing database report false instead of being
            // opened as a new file.
            if (!File.Exists(builder.DataSource))
                return false;
            try
            {
                _connection = new SQLiteConnection(connectStr);
                _connection.Open();
                return true;
            }
            catch (Exception)
            {
                // After a failed Open the field is reset to null, so ExecuteDataset then returns
                // null instead of using a broken connection.
                CloseDocument();
                return false;
            }
        }

        /// <summary>
        /// 在打开的工程数据库上查询；没有打开的数据库或查询出错（如没有该表）时为 null
        /// </summary>
        public DataSet ExecuteDataset(string sql)
        {
            // Without a successful OpenDocument, or after CloseDocument, every query gives null.
            if (_connection == null)
                return null;
            try
            {
                var ds = new DataSet();
                using (var adapter = new SQLiteDataAdapter(sql, _connection))
                {
                    // Fill adds one table to the DataSet for each result set the SQL returns.
                    adapter.Fill(ds);
                }
                return ds;
            }
            catch (Exception)
            {
                // Any error, such as bad SQL or a missing table, gives null, so callers cannot
                // tell it apart from having no open database.
                return null;
            }
        }

        public void CloseDocument()
        {
            if (_connection != null)
            {
                // Dispose closes the SQLite connection; clearing the field makes a second
                // CloseDocument call do nothing.
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
