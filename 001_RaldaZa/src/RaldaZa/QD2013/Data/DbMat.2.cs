/*
 * Concrete SQLite database type that passes itself as TDatabase to MySqliteDb.
 */
using Dapper.Rainbow.Sqlite;

namespace RaldaZa.QD2013.Data
{
    public class DbMat : MySqliteDb<DbMat>
    {
    }
}
