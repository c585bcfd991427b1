/*
 * SQLite database type that also keeps a read-only path and password.
 */
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 加密数据库连接
    /// </summary>
    public class DbDe : MySqliteDb<DbDe>
    {
        protected readonly string _path;
        protected readonly string _pwd;
    }
}
