/*
 * Generic Access base. TDatabase must derive from Database<TDatabase> and have a parameterless
 * constructor.
 */
using Dapper.Rainbow.Access;

namespace RaldaZa.QD2013.Data
{
    public class MyAccessDb<TDatabase> : AccessDatabase<TDatabase>
        where TDatabase : Database<TDatabase>, new()
    {
    }
}
