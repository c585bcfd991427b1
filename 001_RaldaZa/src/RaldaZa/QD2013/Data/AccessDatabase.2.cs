/*
 * Generic Dapper.Rainbow Access database class that keeps its own DbConnection in a private field.
 */
using System.Data.Common;
using Dapper.Rainbow.Access;

namespace RaldaZa.QD2013.Data
{
    public class AccessDatabase<TDatabase> : Database<TDatabase>
        where TDatabase : Database<TDatabase>, new()
    {
        private DbConnection connection;
    }
}
