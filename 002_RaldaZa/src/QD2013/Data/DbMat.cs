/*
 * Concrete SQLite database type that passes itself as the generic database parameter.
 */
namespace RaldaZa.QD2013.Data
{
    public class DbMat : MySqliteDb<DbMat>
    {
    }
}
