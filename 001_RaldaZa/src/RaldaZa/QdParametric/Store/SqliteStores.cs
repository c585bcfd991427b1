/*
 * Backs the store interfaces with a single SQLite file. QdParamDb owns the path and opens a fresh
 * connection per call, creating the folder, the file and all tables first. Its Query and Execute
 * helpers bind name/value parameter pairs, and its Text and Number helpers read NULL as empty text
 * or zero. Each store class is a thin mapping from one table's columns to its model type. Nothing
 * is cached, so every call or property read goes to the file again. Reads on a missing file return
 * empty results, while the first write creates the file.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 清单参数库：一个 SQLite 文件（默认 SystemData\QdParam.db）；没有时读不到数据，第一次写入时按下列表结构新建。
    /// </summary>
    public static class QdParamDb
    {
        /// <summary>
        /// 库文件的位置
        /// </summary>
        public static string Path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "QdParam.db");

        /// <summary>
        /// Every statement uses IF NOT EXISTS, so running the whole script on each Open leaves
        /// existing tables alone; it also adds no columns to them, so editing a table definition
        /// here does not change an existing file.
        /// </summary>
        private const string Schema =
            "CREATE TABLE IF NOT EXISTS Rations (Qdybh TEXT, Qdbh TEXT, Debh TEXT, Demc TEXT, Dedw TEXT, Dj DOUBLE);" +
            "CREATE TABLE IF NOT EXISTS ListingProperties (QdybhKey TEXT, QDBH TEXT, Name TEXT, Value TEXT, Exp TEXT);" +
            "CREATE TABLE IF NOT EXISTS WorkContents (Qdybh TEXT, Name TEXT);" +
            "CREATE TABLE IF NOT EXISTS OtherWorkContents (Qdybh TEXT, Name TEXT);" +
            "CREATE TABLE IF NOT EXISTS RationRules (QdybhKey TEXT, WC TEXT, Content TEXT);" +
            "CREATE TABLE IF NOT EXISTS GclXs (Qdybh TEXT, Debh TEXT, Xs DOUBLE);" +
            "CREATE TABLE IF NOT EXISTS ZcFreqs (Qdbh TEXT, Debh TEXT, SrcBh TEXT, Sl DOUBLE);" +
            "CREATE TABLE IF NOT EXISTS RationProperties (Debh TEXT, Name TEXT, Value TEXT);" +
            "CREATE TABLE IF NOT EXISTS HsRules (Kind TEXT, Qdbh TEXT, Debh TEXT, Demc TEXT, SrcClBh TEXT, SrcClMc TEXT, ClBh TEXT, ClMc TEXT, ClDw TEXT, ClDj DOUBLE, Content TEXT, Value DOUBLE);" +
            "CREATE TABLE IF NOT EXISTS Tzcl (Qdbh TEXT, Clbh TEXT, Clmc TEXT, Clgg TEXT, Cldw TEXT, Cldj DOUBLE);" +
            "CREATE TABLE IF NOT EXISTS Specialties (Specialty TEXT, Text TEXT, Options TEXT, Selected INTEGER);";

        /// <summary>
        /// An open connection to the library, its tables made when missing.
        /// </summary>
        public static SQLiteConnection Open()
        {
            // GetDirectoryName gives an empty string for a bare file name, in which case no folder
            // is created and the file is made relative to the working directory.
            string folder = System.IO.Path.GetDirectoryName(Path);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            // CreateFile only makes an empty database file; the schema script below then adds the
            // tables.
            if (!File.Exists(Path))
                SQLiteConnection.CreateFile(Path);
            // The caller owns the returned connection and must dispose it, as Query and Execute do
            // with using.
            var connection = new SQLiteConnection("Data Source=" + Path);
            connection.Open();
            using (var command = new SQLiteCommand(Schema, connection))
                command.ExecuteNonQuery();
            return connection;
        }

        /// <summary>
        /// The rows the query gives, each read by read; parameters are given as name, value pairs.
        /// </summary>
        public static List<T> Query<T>(string sql, Func<SQLiteDataReader, T> read, params object[] parameters)
        {
            var rows = new List<T>();
            // Without a library there is nothing to read (it is made by the first write).
            if (!File.Exists(Path))
                return rows;
            using (var connection = Open())
            using (var command = new SQLiteCommand(sql, connection))
            {
                // Parameters come in name/value pairs, e.g. ("@qdybh", "010101001", "@debh",
                // "4-1") gives two bindings; a trailing name with no value is ignored, each name
                // must be a string or the cast throws, and a null value is bound as DBNull, so a
                // condition like Qdybh=@qdybh then matches no row.
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                // All rows are read into the list before the connection closes, so the result
                // stays valid after this method returns.
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(read(reader));
            }
            return rows;
        }

        /// <summary>
        /// Unlike Query, this does not check for the file first, so Open creates it; this is how
        /// the library file first comes into existence.
        /// </summary>
        public static void Execute(string sql, params object[] parameters)
        {
            using (var connection = Open())
            using (var command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps NULL and missing values to an empty string, so text properties read from the file
        /// are never null.
        /// </summary>
        public static string Text(SQLiteDataReader reader, string name)
        {
            object value = reader[name];
            return value == null || value is DBNull ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// NULL reads as 0, so at this level a missing price or coefficient cannot be told from a
        /// stored zero.
        /// </summary>
        public static double Number(SQLiteDataReader reader, string name)
        {
            object value = reader[name];
            return value == null || value is DBNull ? 0 : Convert.ToDouble(value);
        }
    }

    /// <summary>
    /// 清单对应的定额（Rations）
    /// </summary>
    public class SqliteRationStore : IRationStore
    {
        public IEnumerable<Ration> GetRations(string qdybh)
        {
            // Ordering by rowid returns rations in insertion order, so rows added by Insert come
            // last.
            return QdParamDb.Query("SELECT * FROM Rations WHERE Qdybh=@qdybh ORDER BY rowid", r => new Ration
            {
                Qdbh = QdParamDb.Text(r, "Qdbh"),
                BH = QdParamDb.Text(r, "Debh"),
                MC = QdParamDb.Text(r, "Demc"),
                DW = QdParamDb.Text(r, "Dedw"),
                DJ = QdParamDb.Number(r, "Dj"),
            }, "@qdybh", qdybh);
        }

        public void Insert(string qdbh, string debh, Ration ration)
        {
            // The Qdybh column gets the first nine characters of qdbh, so 010101001001 is stored
            // under 010101001, while a null or shorter code is stored whole; a null ration still
            // inserts a row, with null name and unit and a price of 0.
            QdParamDb.Execute("INSERT INTO Rations (Qdybh, Qdbh, Debh, Demc, Dedw, Dj) VALUES (@qdybh, @qdbh, @debh, @demc, @dedw, @dj)",
                "@qdybh", qdbh == null || qdbh.Length < 9 ? qdbh : qdbh.Substring(0, 9), "@qdbh", qdbh, "@debh", debh,
                "@demc", ration == null ? null : ration.MC, "@dedw", ration == null ? null : ration.DW, "@dj", ration == null ? 0 : ration.DJ);
        }

        public void Reload()
        {
        }
    }

    /// <summary>
    /// 清单参数（ListingProperties：按九位清单编码 QdybhKey，所属清单 QDBH）
    /// </summary>
    public class SqliteListingPropertyStore : IListingPropertyStore
    {
        public IEnumerable<ListingProperty> GetProperties(string qdybh)
        {
            return QdParamDb.Query("SELECT * FROM ListingProperties WHERE QdybhKey=@qdybh ORDER BY rowid", Read, "@qdybh", qdybh);
        }

        public IEnumerable<ListingProperty> Find(string sqlConditions)
        {
            // The condition text goes after WHERE as written, with no bound parameters, so it must
            // be a complete SQL condition over ListingProperties columns; with no ORDER BY, rows
            // come in whatever order SQLite returns.
            return QdParamDb.Query("SELECT * FROM ListingProperties WHERE " + sqlConditions, Read);
        }

        private static ListingProperty Read(SQLiteDataReader r)
        {
            return new ListingProperty { Name = QdParamDb.Text(r, "Name"), Value = QdParamDb.Text(r, "Value"), Exp = QdParamDb.Text(r, "Exp") };
        }

        public void Reload()
        {
        }
    }

    /// <summary>
    /// 清单的工作内容（WorkContents）
    /// </summary>
    public class SqliteWorkContentStore : IWorkContentStore
    {
        public IEnumerable<WorkContent> GetWorkContents(string qdybh)
        {
            return QdParamDb.Query("SELECT * FROM WorkContents WHERE Qdybh=@qdybh ORDER BY rowid", r => new WorkContent { Name = QdParamDb.Text(r, "Name") }, "@qdybh", qdybh);
        }
    }

    /// <summary>
    /// 其他工作内容（OtherWorkContents）
    /// </summary>
    public class SqliteOtherWorkContentStore : IOtherWorkContentStore
    {
        public void Reload()
        {
        }
    }

    /// <summary>
    /// 定额过滤规则（RationRules）
    /// </summary>
    public class SqliteRationRuleStore : IRationRuleStore
    {
        /// <summary>
        /// There is one parser per store instance, kept for the store's lifetime; Find neither
        /// reads nor changes it.
        /// </summary>
        private readonly RuleParser _parser = new RuleParser();

        public RuleParser Parser
        {
            get { return _parser; }
        }

        public IEnumerable<RationRule> Find(string sqlConditions)
        {
            // ORDER BY rowid is appended after the caller's text, so sqlConditions must be a bare
            // condition with no ORDER BY or LIMIT of its own.
            return QdParamDb.Query("SELECT * FROM RationRules WHERE " + sqlConditions + " ORDER BY rowid", r => new RationRule
            {
                QdybhKey = QdParamDb.Text(r, "QdybhKey"),
                WC = QdParamDb.Text(r, "WC"),
                Content = QdParamDb.Text(r, "Content"),
            });
        }

        public void Reload()
        {
        }
    }

    /// <summary>
    /// 工程量系数（GclXs）
    /// </summary>
    public class SqliteGclXsStore : IGclXsStore
    {
        public double? GetGclXs(string qdybh, string debh)
        {
            // With no matching row, FirstOrDefault over double? gives null, which the cast makes
            // possible; with several rows, the first one SQLite returns wins, and a row whose Xs
            // is NULL gives 0 rather than null.
            return QdParamDb.Query("SELECT Xs FROM GclXs WHERE Qdybh=@qdybh AND Debh=@debh", r => (double?)QdParamDb.Number(r, "Xs"), "@qdybh", qdybh, "@debh", debh).FirstOrDefault();
        }
    }

    /// <summary>
    /// 主材使用次数（ZcFreqs）
    /// </summary>
    public class SqliteZcFreqStore : IZcFreqStore
    {
        public double? GetZcFreq(string qdbh, string debh)
        {
            // Reads the whole ZcFreqs table and filters in memory with exact, case-sensitive
            // string matches; for example, rows with Sl 2 and 3 give 5, no row gives null, and
            // rows adding up to 0 give 0.
            var rows = Frequencies.Where(x => x.Qdbh == qdbh && x.Debh == debh).ToList();
            return rows.Count == 0 ? (double?)null : rows.Sum(x => x.Sl);
        }

        public IEnumerable<ZcFreq> Frequencies
        {
            get
            {
                // Each read of this property runs the query again and builds a new list.
                return QdParamDb.Query("SELECT * FROM ZcFreqs ORDER BY rowid", r => new ZcFreq
                {
                    Qdbh = QdParamDb.Text(r, "Qdbh"),
                    Debh = QdParamDb.Text(r, "Debh"),
                    SrcBh = QdParamDb.Text(r, "SrcBh"),
                    Sl = QdParamDb.Number(r, "Sl"),
                });
            }
        }
    }

    /// <summary>
    /// 定额属性（RationProperties）
    /// </summary>
    public class SqliteRationPropertyStore : IRationPropertyStore
    {
        public IEnumerable<RationProperty> Find(string debh)
        {
            return QdParamDb.Query("SELECT * FROM RationProperties WHERE Debh=@debh ORDER BY rowid", r => new RationProperty { Name = QdParamDb.Text(r, "Name"), Value = QdParamDb.Text(r, "Value") }, "@debh", debh);
        }
    }

    /// <summary>
    /// 换算规则（HsRules：Kind 为 THs、DjHs 或 ReplaceZc）和特征材料（Tzcl）
    /// </summary>
    public class SqliteHsStore : IHsStore
    {
        private static IEnumerable<HsRule> Rules(string kind)
        {
            // All three rule lists come from one table and are told apart by Kind; a row with any
            // other Kind value is returned by none of them.
            return QdParamDb.Query("SELECT * FROM HsRules WHERE Kind=@kind ORDER BY rowid", r => new HsRule
            {
                Qdbh = QdParamDb.Text(r, "Qdbh"),
                Debh = QdParamDb.Text(r, "Debh"),
                Demc = QdParamDb.Text(r, "Demc"),
                SrcClBh = QdParamDb.Text(r, "SrcClBh"),
                SrcClMc = QdParamDb.Text(r, "SrcClMc"),
                ClBh = QdParamDb.Text(r, "ClBh"),
                ClMc = QdParamDb.Text(r, "ClMc"),
                ClDw = QdParamDb.Text(r, "ClDw"),
                ClDj = QdParamDb.Number(r, "ClDj"),
                Content = QdParamDb.Text(r, "Content"),
                Value = QdParamDb.Number(r, "Value"),
            }, "@kind", kind);
        }

        /// <summary>
        /// Each property read queries the file again, so enumerating a saved result is cheaper than
        /// reading the property twice.
        /// </summary>
        public IEnumerable<HsRule> THsList { get { return Rules("THs"); } }

        public IEnumerable<HsRule> DjHsList { get { return Rules("DjHs"); } }

        public IEnumerable<HsRule> ReplaceZcHsList { get { return Rules("ReplaceZc"); } }

        public IEnumerable<Cl> TzclList
        {
            get
            {
                return QdParamDb.Query("SELECT * FROM Tzcl ORDER BY rowid", r => new Cl
                {
                    Qdbh = QdParamDb.Text(r, "Qdbh"),
                    ClBh = QdParamDb.Text(r, "Clbh"),
                    ClMc = QdParamDb.Text(r, "Clmc"),
                    ClGg = QdParamDb.Text(r, "Clgg"),
                    ClDw = QdParamDb.Text(r, "Cldw"),
                    ClDj = QdParamDb.Number(r, "Cldj"),
                });
            }
        }

        public void Reload()
        {
        }
    }
}
