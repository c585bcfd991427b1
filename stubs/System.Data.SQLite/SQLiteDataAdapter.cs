// Stand-in for System.Data.SQLite's SQLiteDataAdapter, SQLiteFactory and SQLiteConnectionStringBuilder:
// the adapter fills tables through the stand-in's SQLiteCommand, so the work goes to Mono.Data.Sqlite.
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>Fills DataSets and DataTables from a SQLite query.</summary>
    public sealed class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter() { }
        public SQLiteDataAdapter(SQLiteCommand command) { SelectCommand = command; }
        public SQLiteDataAdapter(string commandText, SQLiteConnection connection) { SelectCommand = new SQLiteCommand(commandText, connection); }

        /// <summary>The adapter owns a connection made from the string; Fill opens and closes it.</summary>
        public SQLiteDataAdapter(string commandText, string connectionString)
        {
            SelectCommand = new SQLiteCommand(commandText, new SQLiteConnection(connectionString));
        }

        public new SQLiteCommand SelectCommand { get => (SQLiteCommand)base.SelectCommand; set => base.SelectCommand = value; }
        public new SQLiteCommand InsertCommand { get => (SQLiteCommand)base.InsertCommand; set => base.InsertCommand = value; }
        public new SQLiteCommand UpdateCommand { get => (SQLiteCommand)base.UpdateCommand; set => base.UpdateCommand = value; }
        public new SQLiteCommand DeleteCommand { get => (SQLiteCommand)base.DeleteCommand; set => base.DeleteCommand = value; }
    }

    /// <summary>The provider factory of the stand-in's classes.</summary>
    public sealed class SQLiteFactory : DbProviderFactory
    {
        public static readonly SQLiteFactory Instance = new SQLiteFactory();

        public override DbConnection CreateConnection() => new SQLiteConnection();
        public override DbCommand CreateCommand() => new SQLiteCommand();
        public override DbParameter CreateParameter() => new SQLiteParameter();
        public override DbDataAdapter CreateDataAdapter() => new SQLiteDataAdapter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SQLiteConnectionStringBuilder();
    }

    /// <summary>Reads and writes the keys of a SQLite connection string.</summary>
    public sealed class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SQLiteConnectionStringBuilder() { }
        public SQLiteConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

        public string DataSource { get => Get("Data Source"); set => this["Data Source"] = value; }
        public string Password { get => Get("Password"); set => this["Password"] = value; }
        public int Version { get => int.TryParse(Get("Version"), out var version) ? version : 3; set => this["Version"] = value; }
        public bool ReadOnly { get => string.Equals(Get("Read Only"), "True", StringComparison.OrdinalIgnoreCase); set => this["Read Only"] = value; }

        private string Get(string keyword) => TryGetValue(keyword, out var value) ? Convert.ToString(value) : null;
    }
}
