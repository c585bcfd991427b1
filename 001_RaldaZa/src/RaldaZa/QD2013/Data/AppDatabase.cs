/*
 * App database class on MySqliteDb, keeping readonly _path and _pwd strings.
 */
namespace RaldaZa.QD2013.Data
{
    public class AppDatabase : MySqliteDb<AppDatabase>
    {
        protected readonly string _path;

        protected readonly string _pwd;
    }
}
