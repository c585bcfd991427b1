/*
 * Stores ini-style settings in a SQLite table keyed by section and identifier, opening a fresh
 * connection for every call so none is held between calls. The constructor creates the table when
 * it is absent, so every later call finds it. Reads return rows in insertion order by rowid, and
 * writes update an existing row before trying an insert.
 */
using System.Collections.Generic;
using System.Data.SQLite;

namespace RaldaZa.Framework.Core.Inifile
{
    /// <summary>
    /// Ini settings kept in a SQLite file (.cxr): one row per section and identifier.
    /// </summary>
    internal class IniFileAtSqlite : IIniFile
    {
        private readonly string _connectionString;

        public IniFileAtSqlite(string fileName)
        {
            _connectionString = "Data Source=" + fileName;
            // The composite primary key allows at most one row per section and identifier; the =
            // comparisons use SQLite's default case-sensitive text matching.
            Execute("CREATE TABLE IF NOT EXISTS [IniValues] ([Section] TEXT NOT NULL, [Ident] TEXT NOT NULL, [Value] TEXT, PRIMARY KEY ([Section], [Ident]))");
        }

        private SQLiteCommand Command(SQLiteConnection connection, string sql, params object[] values)
        {
            var command = new SQLiteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // Values bind by position as @p0, @p1 and so on, so the SQL text must name them in
                // the same order as the arguments.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        private int Execute(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection(_connectionString))
            {
                connection.Open();
                using (var command = Command(connection, sql, values))
                {
                    return command.ExecuteNonQuery();
                }
            }
        }

        private List<string> Query(string sql, params object[] values)
        {
            var result = new List<string>();
            using (var connection = new SQLiteConnection(_connectionString))
            {
                connection.Open();
                using (var command = Command(connection, sql, values))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL column comes back as an empty string, so ReadString returns
                        // empty, not Default, for a stored NULL value.
                        result.Add(reader.IsDBNull(0) ? string.Empty : reader.GetString(0));
                    }
                }
            }
            return result;
        }

        public void DeleteKey(string Section, string Ident)
        {
            Execute("DELETE FROM [IniValues] WHERE [Section]=@p0 AND [Ident]=@p1", Section, Ident);
        }

        public void EraseSection(string Section)
        {
            Execute("DELETE FROM [IniValues] WHERE [Section]=@p0", Section);
        }

        public string[] ReadSection(string Section)
        {
            return Query("SELECT [Ident] || '=' || IFNULL([Value], '') FROM [IniValues] WHERE [Section]=@p0 ORDER BY rowid", Section).ToArray();
        }

        public string[] ReadSections()
        {
            // Grouping with MIN(rowid) lists each section once, in the order its first identifier
            // was inserted.
            return Query("SELECT [Section] FROM [IniValues] GROUP BY [Section] ORDER BY MIN(rowid)").ToArray();
        }

        public string ReadString(string Section, string Ident, string Default)
        {
            var values = Query("SELECT [Value] FROM [IniValues] WHERE [Section]=@p0 AND [Ident]=@p1", Section, Ident);
            return values.Count == 0 ? Default : values[0];
        }

        public bool WriteString(string Section, string Ident, string Value)
        {
            // An identifier that is there keeps its place; a new one goes last.
            if (Execute("UPDATE [IniValues] SET [Value]=@p2 WHERE [Section]=@p0 AND [Ident]=@p1", Section, Ident, Value) > 0)
            {
                return true;
            }
            // Reached only when the update touched no row; a first write of section A, ident x,
            // value 1 updates 0 rows, inserts 1 and returns true.
            return Execute("INSERT INTO [IniValues] ([Section], [Ident], [Value]) VALUES (@p0, @p1, @p2)", Section, Ident, Value) > 0;
        }
    }
}
