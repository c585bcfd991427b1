using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ZcCatalog = RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DlZjMaterialNavigationFrm.ZcCatalog;
using ZcItem = RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.DlZjMaterialNavigationFrm.ZcItem;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// One assembly (装配体) material library: the SQLite file (zc.db) in the library folder that
    /// the setting named by the key holds. Its table Catalog holds the categories and ZcItem the
    /// materials, a column per ZcItem property.
    /// </summary>
    internal class DbUtilsSqlite
    {
        public const string DbFileName = "zc.db";

        private static DbUtilsSqlite _current;
        private readonly SQLiteConnection _connection;

        public DbUtilsSqlite(string configKey, bool createIfMissing)
        {
            // The folder is kept with its backslashes doubled; they are put back to one here.
            string folder = ConfigHelper.GetAppSetting(configKey).Replace("\\\\", "\\");
            string file = Path.Combine(folder, DbFileName);
            _connection = new SQLiteConnection("Data Source=" + file + ";FailIfMissing=" + (createIfMissing ? "false" : "true"));
            _connection.Open();
            _current = this;
        }

        /// <summary>
        /// Writes an empty library (its two tables) into the folder.
        /// </summary>
        public static void CreateDb(string folder)
        {
            Directory.CreateDirectory(folder);
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, DbFileName)))
            {
                connection.Open();
                using (var command = new SQLiteCommand(
                    "create table Catalog (CatalogID int, Parent int, MC text, BH text, Idx int);" +
                    "create table ZcItem (CatalogId int, BH text, MC text, DW text, GG text, DZ double, SHL double, DJ double, WZLB text, PYM text, LB text, SL double, BZXS double, ParentZjId int, MatID int, RY int, QY int, CY int, YSLX text, WZSX text, GYFS text, DYDE text, DEDW text)",
                    connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The name of a transport kind code in the open library's Yslx table (BH, MC); the code
        /// itself when the library has no such table or name.
        /// </summary>
        public static string GetYslxName(string code)
        {
            if (_current == null || string.IsNullOrEmpty(code) || !_current.HasTable("Yslx"))
            {
                return code;
            }
            using (var command = new SQLiteCommand("select MC from Yslx where BH = @bh", _current._connection))
            {
                command.Parameters.AddWithValue("@bh", code);
                object name = command.ExecuteScalar();
                return name == null || name is DBNull ? code : name.ToString();
            }
        }

        public bool HasTable(string table)
        {
            using (var command = new SQLiteCommand("select count(*) from sqlite_master where type = 'table' and name = @name", _connection))
            {
                command.Parameters.AddWithValue("@name", table);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        public List<ZcCatalog> getCatalog()
        {
            var list = new List<ZcCatalog>();
            if (!HasTable("Catalog"))
            {
                return list;
            }
            foreach (DataRow row in Query("select CatalogID, Parent, MC, BH, Idx from Catalog").Rows)
            {
                list.Add(new ZcCatalog
                {
                    CatalogID = Convert.ToInt32(row["CatalogID"]),
                    Parent = Convert.ToInt32(row["Parent"]),
                    MC = row["MC"].ToString(),
                    BH = row["BH"].ToString(),
                    Idx = row["Idx"] is DBNull ? 0 : Convert.ToInt32(row["Idx"])
                });
            }
            return list;
        }

        /// <summary>
        /// Every material of the library; a column missing from the table leaves its property unset.
        /// </summary>
        public List<ZcItem> getItems()
        {
            var list = new List<ZcItem>();
            if (!HasTable("ZcItem"))
            {
                return list;
            }
            DataTable table = Query("select * from ZcItem");
            var properties = typeof(ZcItem).GetProperties().Where(p => table.Columns.Contains(p.Name)).ToList();
            foreach (DataRow row in table.Rows)
            {
                var item = new ZcItem();
                foreach (var property in properties)
                {
                    object value = row[property.Name];
                    if (!(value is DBNull))
                    {
                        property.SetValue(item, Convert.ChangeType(value, property.PropertyType), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }

        public void CloseDb()
        {
            _connection.Close();
            if (_current == this)
            {
                _current = null;
            }
        }

        private DataTable Query(string sql)
        {
            var table = new DataTable();
            using (var adapter = new SQLiteDataAdapter(new SQLiteCommand(sql, _connection)))
            {
                adapter.Fill(table);
            }
            return table;
        }
    }
}
