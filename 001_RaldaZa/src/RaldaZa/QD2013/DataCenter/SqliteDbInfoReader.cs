/*
 * Describes an SQLite file without opening it: DbName is always "SQLite" and DbFile is the path as
 * given.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;

namespace RaldaZa.QD2013.DataCenter
{
    public class SqliteDbInfoReader : DbInfoReader
    {
        public override DBInfo ReadDbInfo(string file)
        {
            return new DBInfo
            {
                DbName = "SQLite",
                DbFile = file
            };
        }
    }
}
