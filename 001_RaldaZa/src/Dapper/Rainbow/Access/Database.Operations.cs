using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Dapper.Rainbow.Access
{
    /// <summary>
    /// Dapper.Rainbow's database over one Access (OLE DB) connection: each Table property of TDatabase is set up
    /// when the database is made, and queries run on the connection inside the current transaction.
    /// </summary>
    public abstract partial class Database<TDatabase>
    {
        public partial class Table<T, TId>
        {
            /// <summary>The connection of the database this table belongs to.</summary>
            public DbConnection connection => database.connection;

            internal void Setup(Database<TDatabase> owner, string likelyTableName)
            {
                database = owner;
                idColumnName = "Id";
                tableName = owner.DetermineTableName<T>(likelyTableName);
            }
        }

        /// <summary>A table whose key is an int.</summary>
        public class Table<T> : Table<T, int>
        {
        }

        protected Database()
        {
        }

        /// <summary>Takes the (opened) connection, or none, and sets up the tables.</summary>
        protected Database(DbConnection connection)
        {
            this.connection = connection;
            if (initializer == null)
                initializer = CreateTableConstructorForTable();
            initializer((TDatabase)this);
        }

        /// <summary>
        /// The action that sets each writable Table property of TDatabase to a new table of its row type,
        /// named after the property (or after the row type when only that table exists).
        /// </summary>
        public virtual Action<TDatabase> CreateTableConstructorForTable()
        {
            var tables = typeof(TDatabase).GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(p => p.CanWrite && IsTable(p.PropertyType)).ToList();
            return db =>
            {
                foreach (var property in tables)
                {
                    var table = Activator.CreateInstance(property.PropertyType);
                    property.PropertyType.GetMethod("Setup", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(table, new object[] { db, property.Name });
                    property.SetValue(db, table, null);
                }
            };
        }

        private static bool IsTable(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Database<>.Table<,>))
                    return true;
            return false;
        }

        internal string DetermineTableName<T>(string likelyTableName)
        {
            if (tableNameMap == null)
                tableNameMap = new ConcurrentDictionary<Type, string>();
            return tableNameMap.GetOrAdd(typeof(T), type =>
                connection == null || TableExists(likelyTableName) || !TableExists(type.Name) ? likelyTableName : "[" + type.Name + "]");
        }

        private bool TableExists(string name)
        {
            return connection.GetSchema("Tables").Rows.Cast<DataRow>()
                .Any(row => string.Equals(Convert.ToString(row["TABLE_NAME"]), name, StringComparison.OrdinalIgnoreCase));
        }

        public int Execute(string sql, object param = null)
        {
            return connection.Execute(sql, param, transaction, commandTimeout == 0 ? (int?)null : commandTimeout);
        }

        public IEnumerable<T> Query<T>(string sql, object param = null, bool buffered = true)
        {
            return connection.Query<T>(sql, param, transaction, buffered, commandTimeout == 0 ? (int?)null : commandTimeout);
        }

        /// <summary>Rolls back an open transaction and closes the connection.</summary>
        public void Dispose()
        {
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                transaction?.Rollback();
                connection.Close();
                connection = null;
            }
        }
    }
}
