/*
 * SQLite-backed base class for the databases here; constructors only forward to SqliteDatabase,
 * and the table-creation hook returns an action that does nothing.
 */
using System;


namespace RaldaZa.QD2013.Data
{
    public partial class MySqliteDb<TDatabase> : SqliteDatabase<TDatabase> where TDatabase : Dapper.Rainbow.Sqlite.Database<TDatabase>, new()
    {
        #region 构造函数

        public MySqliteDb()
        {


        }
        public MySqliteDb(string conStr)
            : base(conStr)
        {
        }

        public MySqliteDb(String file, string pwd)
            : base(file, pwd)
        {
        }
        #endregion
        public override Action<TDatabase> CreateTableConstructorForTable()
        {
            return db => { };
        }
    }

}
