using System;
using System.Data;
using System.IO;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The program's settings the prefabricated-material update (UpdateZcForm) reads: where its price
    /// tables are kept (ProgramSetting) and the folder its configuration is kept in (PathHandle).
    /// </summary>
    public class MainForm
    {
        private static readonly MainForm _singleton = new MainForm();

        public static MainForm Singleton
        {
            get { return _singleton; }
        }

        public ZpsProgramSetting ProgramSetting { get; } = new ZpsProgramSetting();

        public ZpsPathHandle PathHandle { get; } = new ZpsPathHandle();
    }

    /// <summary>
    /// The prefabricated-material tables' places: the folder Config\装配化 beside the program, its
    /// workbook 装配化数据.xls and its database 装配化数据.db.
    /// </summary>
    public class ZpsProgramSetting
    {
        public ZpsProgramSetting()
        {
            ZpsConfigRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "装配化");
            ZpsConfigPath = Path.Combine(ZpsConfigRoot, "装配化数据.xls");
            SfDatabasePath = Path.Combine(ZpsConfigRoot, "装配化数据.db");
        }

        public string ZpsConfigRoot { get; set; }

        public string ZpsConfigPath { get; set; }

        public string SfDatabasePath { get; set; }
    }

    /// <summary>
    /// The folder the update's own settings (the chosen fields) are kept in: the program's Config folder.
    /// </summary>
    public class ZpsPathHandle
    {
        public string SetConfigRoot
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }
    }

    /// <summary>
    /// The kind of price tables the update works with: plain (normal) or bid (wish) tables.
    /// </summary>
    public static class c_Setting
    {
        public enum Tctypes
        {
            normal,
            wish
        }

        public static Tctypes tcType { get; set; }
    }

    /// <summary>
    /// What the update shares with the program: the unit shown in the active document and whether bid
    /// tables are used.
    /// </summary>
    public static class VersionShareVariable
    {
        public static GcCatalog ActiveCatalog
        {
            get
            {
                IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.ActiveDocumentWorkspace;
                return workspace == null ? null : workspace.ActiveCatalog;
            }
        }

        public static bool IsWishCp
        {
            get { return c_Setting.tcType == c_Setting.Tctypes.wish; }
        }
    }

    /// <summary>
    /// Notes a fault of the update in the program's trace.
    /// </summary>
    public static class ErrorHelper
    {
        public static void WriteError(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }

    /// <summary>
    /// The code the combined (多列) rows are keyed by: none is set.
    /// </summary>
    public static class DdHelper
    {
        public static string HbCode
        {
            get { return ""; }
        }
    }

    /// <summary>
    /// The database side of the update: the kind of catalog it works for (sdfaXjt), and the tables of a
    /// database file read through the program's SQLite data access (load_db: one table per table of the
    /// file, named as in the file).
    /// </summary>
    public static class OracleHelper
    {
        public static ElementType sdfaXjt { get; set; }

        public static void load_db(ref DataSet ds, string path)
        {
            if (ds == null)
                ds = new DataSet();
            if (!File.Exists(path))
                return;
            SqLiteDbHelper helper = new SqLiteDbHelper(path);
            try
            {
                DataTable names = helper.ExecuteDataTable("select name from sqlite_master where type = 'table'");
                foreach (DataRow row in names.Rows)
                {
                    string name = Convert.ToString(row[0]);
                    DataTable table = helper.ExecuteDataTable("select * from \"" + name.Replace("\"", "\"\"") + "\"");
                    table.TableName = name;
                    ds.Tables.Add(table.Copy());
                }
            }
            finally
            {
                helper.Close();
            }
        }
    }
}

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A workspace's undo manager: runs a monitor's work as the workspace runs a command, so its step goes
    /// on the workspace's history.
    /// </summary>
    public class WorkspaceUndoManager
    {
        private readonly DocumentWorkspace _workspace;

        public WorkspaceUndoManager(DocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public bool Execute(RaldaZa.QD2013.Model.GenAndSetMementoMonitor monitor)
        {
            return monitor.Work != null && _workspace.PerformAction(monitor.Work);
        }
    }
}
