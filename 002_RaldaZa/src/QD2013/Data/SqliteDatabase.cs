/*
 * Generic SQLite database base whose static initial bytes are shared by each closed generic type.
 */
using System.IO.Compression;
using Dapper.Rainbow.Sqlite;


namespace RaldaZa.QD2013.Data
{
  /// <summary>
  /// Sqlite 数据库
  /// </summary>
  public class SqliteDatabase<TDatabase> : Database<TDatabase>
    where TDatabase : Database<TDatabase>, new()
  {
    private static readonly byte[] _initData;
  }
}
