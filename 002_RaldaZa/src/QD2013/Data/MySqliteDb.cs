using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// Sqlite 数据库
    /// </summary>
    public class MySqliteDb<TDatabase> : SqliteDatabase<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
    }
}
