using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The material-information service the whole-library material search asks (its table MaterialInfo), answered
    /// from the program's local information-price library (Xlib.JgXxjDbFilePath) where it once asked a server: the
    /// library is put in a table of the server's columns in an in-memory database and the query runs there.
    /// Classes ('field' rows): 材料费 (ID 1) and 机械费 (ID 2) under 100, and one per category (LB) of the library
    /// under 机械费 when it starts with 机, else under 材料费; a material row carries the ID of its category's class
    /// (材料费's when it has none), its code (glh), name (glmc), search texts and its spec, unit, price and category
    /// as JSON (propertiesData).
    /// </summary>
    public class MaterialInfoService
    {
        private const string Columns = "ID integer, glh text, glmc text, _level integer, xxjType text, kcdiy text, simpleSearch text, fullSearch text, propertiesData text, objectType text";

        /// <summary>
        /// The rows the query gives (its integer columns as Int32); the server's MySQL conversion to a number
        /// (Convert(x, unsigned)) is taken as SQLite's CAST.
        /// </summary>
        public DataTable GetData(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                Execute(connection, "create table MaterialInfo (" + Columns + ")");
                Fill(connection);
                string query = System.Text.RegularExpressions.Regex.Replace(sql, @"Convert\((\w+)\s*,\s*unsigned\)", "CAST($1 AS INTEGER)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var table = new DataTable("MaterialInfo");
                using (var command = new SQLiteCommand(query, connection))
                using (var reader = command.ExecuteReader())
                    table.Load(reader);
                return WithInt32Columns(table);
            }
        }

        private static void Execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (var command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.Add(new SQLiteParameter("@p" + i, values[i] ?? DBNull.Value));
                command.ExecuteNonQuery();
            }
        }

        private static void Fill(SQLiteConnection connection)
        {
            const string insert = "insert into MaterialInfo (ID, glh, glmc, _level, xxjType, kcdiy, simpleSearch, fullSearch, propertiesData, objectType) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)";
            List<XXJMaterial> materials = XxjDbHelper.GetXxj(Xlib.JgXxjDbFilePath) ?? new List<XXJMaterial>();
            Execute(connection, insert, 1, "", "材料费", 100, "field", "", "", "", "", "material");
            Execute(connection, insert, 2, "", "机械费", 100, "field", "", "", "", "", "material");
            var classes = new Dictionary<string, int>();
            foreach (string lb in materials.Select(m => m.LB).Where(lb => !string.IsNullOrEmpty(lb)).Distinct())
            {
                classes[lb] = 10 + classes.Count;
                Execute(connection, insert, classes[lb], "", lb, lb.StartsWith("机") ? 2 : 1, "field", "", "", "", "", "material");
            }
            foreach (XXJMaterial m in materials)
            {
                int id = !string.IsNullOrEmpty(m.LB) ? classes[m.LB] : 1;
                string properties = JsonConvert.SerializeObject(new Dictionary<string, object> { { "gg", m.GG }, { "dw", m.DW }, { "dj", m.DJ }, { "lb", m.LB } });
                Execute(connection, insert, id, m.BH, m.MC, id, "material", "", m.PYM, m.BH + m.MC + m.GG + m.PYM, properties, "material");
            }
        }

        private static DataTable WithInt32Columns(DataTable table)
        {
            var result = new DataTable(table.TableName);
            foreach (DataColumn column in table.Columns)
                result.Columns.Add(column.ColumnName, column.DataType == typeof(long) ? typeof(int) : column.DataType);
            foreach (DataRow row in table.Rows)
                result.Rows.Add(row.ItemArray.Select(value => value is long ? (object)Convert.ToInt32(value) : value).ToArray());
            return result;
        }
    }
}
