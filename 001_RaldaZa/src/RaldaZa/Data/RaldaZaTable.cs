using System;
using System.Data.SQLite;
using System.Text;

namespace RaldaZa.Data
{
    /// <summary>
    /// A table in a SQLite file: the constructor creates it when the file lacks it (createSql);
    /// GetDataReader reads rows of a query.
    /// </summary>
    public class RaldaZaTable
    {
        private readonly string _path;

        public RaldaZaTable(string path, string createSql)
        {
            _path = path;
            using (var connection = Open())
            using (var command = new SQLiteCommand(createSql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The rows of the query; disposing the reader closes its connection.
        /// </summary>
        public RaldaZaDataReader GetDataReader(string sql)
        {
            var connection = Open();
            try
            {
                var command = new SQLiteCommand(sql, connection);
                return new RaldaZaDataReader(connection, command, command.ExecuteReader());
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        private SQLiteConnection Open()
        {
            var connection = new SQLiteConnection(string.Format("Data Source={0};Version=3", _path));
            connection.Open();
            return connection;
        }
    }

    /// <summary>
    /// The rows RaldaZaTable.GetDataReader read, with the connection they came from.
    /// </summary>
    public sealed class RaldaZaDataReader : IDisposable
    {
        private readonly SQLiteConnection _connection;
        private readonly SQLiteCommand _command;
        private readonly SQLiteDataReader _reader;

        internal RaldaZaDataReader(SQLiteConnection connection, SQLiteCommand command, SQLiteDataReader reader)
        {
            _connection = connection;
            _command = command;
            _reader = reader;
        }

        public bool Read()
        {
            return _reader.Read();
        }

        /// <summary>
        /// The bytes of the column of the current row: a blob as stored, text as UTF-8, null for
        /// no value.
        /// </summary>
        public byte[] GetBytes(int ordinal)
        {
            object value = _reader[ordinal];
            if (value == null || value is DBNull)
                return null;
            var bytes = value as byte[];
            return bytes ?? Encoding.UTF8.GetBytes(Convert.ToString(value));
        }

        public void Dispose()
        {
            _reader.Dispose();
            _command.Dispose();
            _connection.Dispose();
        }
    }
}
