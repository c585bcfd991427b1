using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// Tells the information-price panels that the files of the local folder changed.
    /// </summary>
    public class FilesControl
    {
        public static readonly FilesControl Default = new FilesControl();

        public event EventHandler FilesChanged;

        public void OnFilesChanged()
        {
            FilesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Runs work off the window's thread.
    /// </summary>
    public class BackgroundService
    {
        public static readonly BackgroundService Default = new BackgroundService();

        public Task SetAction(Action action)
        {
            return Task.Factory.StartNew(action);
        }
    }

    /// <summary>
    /// The compile step's shared values: the price-adjustment tables last loaded.
    /// </summary>
    public class CompileForm
    {
        public static readonly CompileForm Instance = new CompileForm();

        public List<InfoPriceManage> InfoPriceManageList { get; set; } = new List<InfoPriceManage>();
    }

    /// <summary>
    /// A query over a settings database file (SQLite): the first row's values by column.
    /// </summary>
    public class DBAccess
    {
        public string IDBFile { get; set; }
        public string Sql { get; set; }
        public GcTableColCollection GcTableCol { get; } = new GcTableColCollection();

        /// <summary>Runs Sql over IDBFile; without the file or the table no column is found.</summary>
        public void GetSqlTable()
        {
            GcTableCol.Clear();
            if (string.IsNullOrEmpty(IDBFile) || !File.Exists(IDBFile))
                return;
            try
            {
                using (var conn = new SQLiteConnection("Data Source=" + IDBFile))
                using (var adapter = new SQLiteDataAdapter(Sql, conn))
                {
                    var table = new DataTable();
                    adapter.Fill(table);
                    if (table.Rows.Count > 0)
                        foreach (DataColumn col in table.Columns)
                            GcTableCol.Add(new GcTableColItem { Name = col.ColumnName, m_ObjVal = Convert.ToString(table.Rows[0][col]) });
                }
            }
            catch (SQLiteException)
            {
            }
        }

        /// <summary>The material table of the open project of that ident; null when no open project has it.</summary>
        public static GcClTable GetGcClTableByGcId(long gcid, string fields)
        {
            var ws = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            var table = ws == null || ws.Document == null ? null : ws.Document.GcClTable;
            return table != null && table.Gcid == gcid ? table : null;
        }
    }

    public class GcTableColItem
    {
        public string Name { get; set; }
        public string m_ObjVal { get; set; }
    }

    public class GcTableColCollection : List<GcTableColItem>
    {
        public GcTableColItem Find(string name)
        {
            return Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
