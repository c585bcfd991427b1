using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Dapper.Rainbow.Sqlite
{
    /// <summary>
    /// Dapper.Rainbow's database over one SQLite connection: each Table property of TDatabase is set up when the
    /// database is made, and queries run on the connection inside the current transaction.
    /// </summary>
    public abstract class Database<TDatabase> : IDisposable where TDatabase : Database<TDatabase>, new()
    {
        public DbConnection connection;
        private int commandTimeout;
        public DbTransaction transaction;
        /// <summary>
        /// Static in a generic type, so each TDatabase gets its own initializer, shared by all its instances.
        /// </summary>
        internal static Action<TDatabase> initializer;
        private static readonly ConcurrentDictionary<Type, string> tableNameMap = new ConcurrentDictionary<Type, string>();

        /// <summary>A table of rows of type T whose key column is Id.</summary>
        public class Table<T, TId>
        {
            public Database<TDatabase> database;
            internal string tableName;
            internal string idColumnName = "Id";

            /// <summary>The table's name as it goes into SQL.</summary>
            public string TableName => tableName;

            /// <summary>The connection of the database this table belongs to.</summary>
            public DbConnection connection => database.connection;

            internal void Setup(Database<TDatabase> owner, string likelyTableName)
            {
                database = owner;
                tableName = owner.DetermineTableName<T>(likelyTableName);
            }

            /// <summary>The rows for which the predicate holds.</summary>
            public IEnumerable<T> Select(Expression<Func<T, bool>> predicate)
            {
                var where = WhereClause.Build(predicate, out var parameters);
                return database.Query<T>("SELECT * FROM " + TableName + " WHERE " + where, parameters);
            }

            /// <summary>Deletes the rows for which the predicate holds; returns how many went.</summary>
            public int Delete(Expression<Func<T, bool>> predicate)
            {
                var where = WhereClause.Build(predicate, out var parameters);
                return database.Execute("DELETE FROM " + TableName + " WHERE " + where, parameters);
            }
        }

        /// <summary>A table whose key is an int.</summary>
        public class Table<T> : Table<T, int>
        {
        }

        protected Database()
        {
        }

        /// <summary>Opens a connection from the connection string and sets up the tables.</summary>
        protected Database(string conStr)
        {
            var sqliteConnection = new SQLiteConnection(conStr);
            sqliteConnection.Open();
            InitDatabase(sqliteConnection, 0);
        }

        /// <summary>Opens the database file (with its password, when one is given) and sets up the tables.</summary>
        protected Database(string file, string pwd)
            : this("Data Source=" + file + ";Version=3;" + (string.IsNullOrEmpty(pwd) ? "" : "Password=" + pwd + ";"))
        {
        }

        internal void InitDatabase(DbConnection dbConnection, int timeout)
        {
            connection = dbConnection;
            commandTimeout = timeout;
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
                .Where(p => p.CanWrite && TableRowType(p.PropertyType) != null).ToList();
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

        /// <summary>The row type of a Table type (or of a class derived from one), else null.</summary>
        private static Type TableRowType(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Database<>.Table<,>))
                    return t.GetGenericArguments()[1];
            return null;
        }

        internal string DetermineTableName<T>(string likelyTableName)
        {
            return tableNameMap.GetOrAdd(typeof(T), type =>
                connection == null || TableExists(likelyTableName) || !TableExists(type.Name) ? likelyTableName : "[" + type.Name + "]");
        }

        private bool TableExists(string name)
        {
            return connection.ExecuteScalar<long>("SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @name",
                new { name }, transaction) > 0;
        }

        /// <summary>Inserts a row into the named table; returns its rowid as a boxed long.</summary>
        public object Insert(string tableName, object data)
        {
            var names = data.GetType().GetProperties().Select(p => p.Name).ToList();
            var sql = "INSERT INTO " + tableName + " (" + string.Join(", ", names.Select(n => "[" + n + "]")) + ") VALUES ("
                + string.Join(", ", names.Select(n => "@" + n)) + "); SELECT last_insert_rowid()";
            return connection.ExecuteScalar<long>(sql, data, transaction, TimeoutOrDefault);
        }

        public int Execute(string sql, object param = null)
        {
            return connection.Execute(sql, param, transaction, TimeoutOrDefault);
        }

        public IEnumerable<T> Query<T>(string sql, object param = null, bool buffered = true)
        {
            return connection.Query<T>(sql, param, transaction, buffered, TimeoutOrDefault);
        }

        private int? TimeoutOrDefault => commandTimeout == 0 ? (int?)null : commandTimeout;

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
