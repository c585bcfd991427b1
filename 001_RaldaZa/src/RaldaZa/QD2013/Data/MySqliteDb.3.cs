/*
 * Generic SQLite base with the same self-referencing TDatabase constraint as the Access one.
 */
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    public class MySqliteDb<TDatabase> : SqliteDatabase<TDatabase>
        where TDatabase : Database<TDatabase>, new()
    {
    }
}
