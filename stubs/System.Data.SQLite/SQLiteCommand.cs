// Stand-in for System.Data.SQLite's SQLiteCommand, SQLiteParameter and SQLiteParameterCollection:
// the command keeps its text and parameters and hands each execution on to a Mono.Data.Sqlite command.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>A SQL statement (or several) with parameters, run on a SQLiteConnection.</summary>
    public sealed class SQLiteCommand : DbCommand, ICloneable
    {
        private SQLiteConnection _connection;
        private SQLiteTransaction _transaction;
        private readonly SQLiteParameterCollection _parameters = new SQLiteParameterCollection();

        public SQLiteCommand() { }
        public SQLiteCommand(string commandText) { CommandText = commandText; }
        public SQLiteCommand(SQLiteConnection connection) { _connection = connection; }
        public SQLiteCommand(string commandText, SQLiteConnection connection) { CommandText = commandText; _connection = connection; }

        public SQLiteCommand(string commandText, SQLiteConnection connection, SQLiteTransaction transaction)
            : this(commandText, connection)
        {
            _transaction = transaction;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SQLiteConnection Connection { get => _connection; set => _connection = value; }
        protected override DbConnection DbConnection { get => _connection; set => _connection = (SQLiteConnection)value; }

        public new SQLiteTransaction Transaction { get => _transaction; set => _transaction = value; }
        protected override DbTransaction DbTransaction { get => _transaction; set => _transaction = (SQLiteTransaction)value; }

        public new SQLiteParameterCollection Parameters => _parameters;
        protected override DbParameterCollection DbParameterCollection => _parameters;

        public new SQLiteParameter CreateParameter() => new SQLiteParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        /// <summary>Builds the Mono command that runs this one: same text, timeout, transaction and parameter values.</summary>
        private SqliteCommand BuildInner()
        {
            if (_connection == null)
                throw new InvalidOperationException("No connection associated with this command");
            var inner = _connection.Inner.CreateCommand();
            inner.CommandText = CommandText;
            inner.CommandTimeout = CommandTimeout;
            inner.CommandType = CommandType;
            if (_transaction != null)
                inner.Transaction = _transaction.Inner;
            foreach (SQLiteParameter parameter in _parameters)
            {
                var innerParameter = parameter.DbTypeSet
                    ? new SqliteParameter(parameter.ParameterName, parameter.DbType)
                    : new SqliteParameter(parameter.ParameterName);
                innerParameter.Value = parameter.Value ?? DBNull.Value;
                innerParameter.Direction = parameter.Direction;
                inner.Parameters.Add(innerParameter);
            }
            return inner;
        }

        public override int ExecuteNonQuery()
        {
            using (var inner = BuildInner())
                return SQLiteException.Run(() => inner.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            using (var inner = BuildInner())
                return SQLiteException.Run(() => inner.ExecuteScalar());
        }

        public new SQLiteDataReader ExecuteReader() => (SQLiteDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        public new SQLiteDataReader ExecuteReader(CommandBehavior behavior) => (SQLiteDataReader)ExecuteDbDataReader(behavior);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var inner = BuildInner();
            return new SQLiteDataReader(SQLiteException.Run(() => inner.ExecuteReader(behavior)), inner);
        }

        /// <summary>
        /// Cancel does nothing in this stub, unlike System.Data.SQLite, where it interrupts a
        /// statement that the command is running.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        public object Clone()
        {
            var copy = new SQLiteCommand(CommandText, _connection, _transaction) { CommandTimeout = CommandTimeout, CommandType = CommandType };
            foreach (SQLiteParameter parameter in _parameters)
                copy.Parameters.Add((SQLiteParameter)parameter.Clone());
            return copy;
        }
    }

    /// <summary>A named value bound into a SQLiteCommand ("@name", ":name" or "$name").</summary>
    public sealed class SQLiteParameter : DbParameter, ICloneable
    {
        private DbType _dbType = DbType.String;

        /// <summary>True once a DbType was given; otherwise SQLite takes the type from the value.</summary>
        internal bool DbTypeSet { get; private set; }

        public SQLiteParameter() { }
        public SQLiteParameter(string parameterName) { ParameterName = parameterName; }
        public SQLiteParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        public SQLiteParameter(string parameterName, DbType dbType) { ParameterName = parameterName; DbType = dbType; }
        public SQLiteParameter(string parameterName, DbType dbType, int size) : this(parameterName, dbType) { Size = size; }
        public SQLiteParameter(DbType dbType, object value) { DbType = dbType; Value = value; }

        public override DbType DbType { get => _dbType; set { _dbType = value; DbTypeSet = true; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            _dbType = DbType.String;
            DbTypeSet = false;
        }

        public object Clone() => MemberwiseClone();
    }

    /// <summary>The parameters of one SQLiteCommand, in order.</summary>
    public sealed class SQLiteParameterCollection : DbParameterCollection
    {
        private readonly List<SQLiteParameter> _items = new List<SQLiteParameter>();

        public override int Count => _items.Count;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;

        public new SQLiteParameter this[int index] { get => _items[index]; set => _items[index] = value; }
        public new SQLiteParameter this[string parameterName] { get => _items[IndexOf(parameterName)]; set => _items[IndexOf(parameterName)] = value; }

        public SQLiteParameter Add(SQLiteParameter parameter)
        {
            _items.Add(parameter);
            return parameter;
        }

        public SQLiteParameter Add(string parameterName, DbType dbType) => Add(new SQLiteParameter(parameterName, dbType));
        public SQLiteParameter AddWithValue(string parameterName, object value) => Add(new SQLiteParameter(parameterName, value));

        public override int Add(object value)
        {
            _items.Add((SQLiteParameter)value);
            return _items.Count - 1;
        }

        public void AddRange(SQLiteParameter[] values) => _items.AddRange(values);

        public override void AddRange(Array values)
        {
            foreach (var value in values)
                Add(value);
        }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains(value as SQLiteParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as SQLiteParameter);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => _items.Insert(index, (SQLiteParameter)value);
        public override void Remove(object value) => _items.Remove(value as SQLiteParameter);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => _items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (SQLiteParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => _items[IndexOf(parameterName)] = (SQLiteParameter)value;
    }
}
