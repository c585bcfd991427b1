// Stand-in for the ADODB and ADOX COM libraries (Windows' ActiveX Data Objects and their schema extension):
// the connection is an OLE DB connection, and appending a column to a table runs ALTER TABLE on it.
using System;
using System.Data;
using System.Data.OleDb;

namespace ADODB
{
    /// <summary>An ADO connection, over System.Data.OleDb.</summary>
    public class Connection
    {
        internal OleDbConnection OleDb { get; private set; }

        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            OleDb = new OleDbConnection(ConnectionString);
            OleDb.Open();
        }

        public void Close()
        {
            OleDb?.Close();
        }
    }
}

namespace ADOX
{
    public enum DataTypeEnum
    {
        adInteger = 3,
        adBSTR = 8,
        adLongVarWChar = 203,
    }

    /// <summary>The schema of the database behind an ADODB connection.</summary>
    public class Catalog
    {
        /// <summary>The ADODB.Connection whose database this catalog describes.</summary>
        public object ActiveConnection { get; set; }

        public Tables Tables => new Tables(this);

        internal OleDbConnection Connection
            => (ActiveConnection as ADODB.Connection)?.OleDb ?? throw new InvalidOperationException("The catalog has no open ADODB connection.");
    }

    public class Tables
    {
        private readonly Catalog _catalog;

        internal Tables(Catalog catalog)
        {
            _catalog = catalog;
        }

        public Table this[object Item] => new Table(_catalog, Convert.ToString(Item));
    }

    public class Table
    {
        internal Table(Catalog catalog, string name)
        {
            Name = name;
            Columns = new Columns(catalog, name);
        }

        public string Name { get; }
        public Columns Columns { get; }
        public Indexes Indexes { get; } = new Indexes();
        public Keys Keys { get; } = new Keys();
        public Properties Properties { get; } = new Properties();
    }

    /// <summary>The columns of one table.</summary>
    public class Columns
    {
        private readonly Catalog _catalog;
        private readonly string _table;

        internal Columns(Catalog catalog, string table)
        {
            _catalog = catalog;
            _table = table;
        }

        /// <summary>Adds a column of the given type to the table.</summary>
        public void Append(object Item, DataTypeEnum Type = DataTypeEnum.adBSTR, int DefinedSize = 0)
        {
            string sqlType = Type == DataTypeEnum.adInteger ? "INTEGER" : Type == DataTypeEnum.adLongVarWChar ? "MEMO" : DefinedSize > 0 ? "TEXT(" + DefinedSize + ")" : "TEXT";
            using (var command = _catalog.Connection.CreateCommand())
            {
                command.CommandText = "ALTER TABLE [" + _table + "] ADD COLUMN [" + Convert.ToString(Item) + "] " + sqlType;
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>The stand-in reads the schema afresh each time, so there is nothing to refresh.</summary>
    public class Indexes
    {
        public void Refresh() { }
    }

    public class Keys
    {
        public void Refresh() { }
    }

    public class Properties
    {
        public void Refresh() { }
    }
}
