/*
 * Generic SQLite database base over Database<TDatabase>. Its static key field exists separately
 * for each closed TDatabase type.
 */
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    public class SqliteDatabase<TDatabase>
        : Database<TDatabase>
        where TDatabase : Database<TDatabase>, new()
      {
        // ReSharper disable once StaticFieldInGenericType
        private static readonly byte[] HashAlgorithmKey = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
    }
}
