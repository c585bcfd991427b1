/*
 * Generic Access database base; TDatabase must be a Database subclass with a parameterless
 * constructor.
 */
using Dapper.Rainbow.Access;

namespace RaldaZa.QD2013.Data
{
    public class MyAccessDb<TDatabase> : AccessDatabase<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
    }
}
