/*
 * Base for a typed database wrapper whose type argument is the derived class itself, so static
 * members such as initializer and tableNameMap are kept separately for each derived database type.
 * Nested Table<T, TId> objects refer back to their database and report their table name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace Dapper.Rainbow.Access
{
    public abstract partial class Database<TDatabase> : IDisposable where TDatabase : Database<TDatabase>, new()
    {
        public DbConnection connection;
        private int commandTimeout;
        public DbTransaction transaction;
        internal static Action<TDatabase> initializer;
        private static ConcurrentDictionary<Type, string> tableNameMap;

        public partial class Table<T, TId>
        {
            public Database<TDatabase> database;
            internal string tableName;
            internal string idColumnName;
            /// <summary>
            /// One static cache exists for each closed Table&lt;T, TId&gt; type.
            /// </summary>
            private static ConcurrentDictionary<Type, List<string>> paramNameCache;

            public string TableName
            {
                get
                {
                    return tableName;
                }
            }
        }
    }
}
