// Stand-in for System.Data.SQLite's SQLiteConnection, SQLiteTransaction and SQLiteException:
// each hands its work on to Mono.Data.Sqlite (Debian's mono packages, over the system's libsqlite3).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>A connection to one SQLite database file, handed on to Mono's SqliteConnection.</summary>
    public sealed class SQLiteConnection : DbConnection, ICloneable
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection() : this(string.Empty) { }

        public SQLiteConnection(string connectionString)
        {
            Inner = new SqliteConnection(WithoutEmptyValues(connectionString));
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        /// <summary>Writes an empty database file, replacing one that is already there.</summary>
        public static void CreateFile(string databaseFileName) => SqliteConnection.CreateFile(databaseFileName);

        public static void ClearAllPools() => SqliteConnection.ClearAllPools();

        public override string ConnectionString { get => Inner.ConnectionString; set => Inner.ConnectionString = WithoutEmptyValues(value); }

        /// <summary>
        /// System.Data.SQLite takes a key with an empty value ("password=;") as not given; Mono's parser refuses it,
        /// so such keys are dropped before the string is handed on.
        /// </summary>
        private static string WithoutEmptyValues(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;
            var parts = connectionString.Split(';');
            return string.Join(";", Array.FindAll(parts, part =>
            {
                int equals = part.IndexOf('=');
                return part.Trim().Length > 0 && (equals < 0 || part.Substring(equals + 1).Trim().Length > 0);
            }));
        }
        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        public override int ConnectionTimeout => Inner.ConnectionTimeout;
        protected override DbProviderFactory DbProviderFactory => SQLiteFactory.Instance;

        /// <summary>The rowid of the last row inserted on this connection (0 when none was).</summary>
        public long LastInsertRowId
        {
            get
            {
                using (var command = Inner.CreateCommand())
                {
                    command.CommandText = "SELECT last_insert_rowid()";
                    return Convert.ToInt64(command.ExecuteScalar());
                }
            }
        }

        public override void Open() => SQLiteException.Run(() => Inner.Open());
        public override void Close() => Inner.Close();
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        /// <summary>Sets the key of an encrypted database before Open; needs a libsqlite3 built with encryption.</summary>
        public void SetPassword(string databasePassword) => Inner.SetPassword(databasePassword);

        /// <summary>Re-keys an open database; needs a libsqlite3 built with encryption.</summary>
        public void ChangePassword(string newPassword) => SQLiteException.Run(() => Inner.ChangePassword(newPassword));

        public new SQLiteTransaction BeginTransaction() => (SQLiteTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        public new SQLiteTransaction BeginTransaction(IsolationLevel isolationLevel) => (SQLiteTransaction)BeginDbTransaction(isolationLevel);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            SqliteTransaction transaction = null;
            SQLiteException.Run(() => transaction = Inner.BeginTransaction(isolationLevel));
            return new SQLiteTransaction(this, transaction);
        }

        public new SQLiteCommand CreateCommand() => new SQLiteCommand(null, this);
        protected override DbCommand CreateDbCommand() => CreateCommand();

        public override DataTable GetSchema() => Inner.GetSchema();
        public override DataTable GetSchema(string collectionName) => Inner.GetSchema(collectionName);
        public override DataTable GetSchema(string collectionName, string[] restrictionValues) => Inner.GetSchema(collectionName, restrictionValues);

        public object Clone() => new SQLiteConnection(ConnectionString);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A transaction on a SQLiteConnection, handed on to Mono's SqliteTransaction.</summary>
    public sealed class SQLiteTransaction : DbTransaction
    {
        private readonly SQLiteConnection _connection;
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        public new SQLiteConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => SQLiteException.Run(() => Inner.Commit());
        public override void Rollback() => SQLiteException.Run(() => Inner.Rollback());

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>An error that SQLite reported; carries Mono's SqliteException as the inner exception.</summary>
    [Serializable]
    public sealed class SQLiteException : DbException
    {
        public SQLiteException() { }
        public SQLiteException(string message) : base(message) { }
        public SQLiteException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>Runs an action, turning Mono's SqliteException into SQLiteException as System.Data.SQLite throws it.</summary>
        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (SqliteException exception)
            {
                throw new SQLiteException(exception.Message, exception);
            }
            catch (EntryPointNotFoundException exception) when (exception.Message.Contains("sqlite3_key") || exception.Message.Contains("sqlite3_rekey"))
            {
                throw new SQLiteException("This libsqlite3 has no encryption, so a database password can be neither applied nor changed.", exception);
            }
        }

        internal static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Run(() => { result = function(); });
            return result;
        }
    }
}
