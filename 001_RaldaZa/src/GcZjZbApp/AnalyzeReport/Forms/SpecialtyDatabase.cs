using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using RaldaZa.Framework.Core.NORDAVEL;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 专业库: the program's local specialty data (data\sys\Specialty.db beside the program), which holds the
    /// construction uses, categories and specialities (qd_zgzdsfytlx).
    /// </summary>
    public class SpecialtyDatabase
    {
        private readonly string _fileName;

        private SpecialtyDatabase(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// The default specialty data of this installation.
        /// </summary>
        public static SpecialtyDatabase EstablishDefaultSpecialtyData()
        {
            return new SpecialtyDatabase(Path.Combine(CommonBaseMethods.ResourcePath(), "data", "sys", "Specialty.db"));
        }

        /// <summary>
        /// The rows the query reads; null when the data is not installed or the query fails (the failure is logged).
        /// </summary>
        public DataTable ExecuteDataTable(string sql, CommandType commandType)
        {
            if (!File.Exists(_fileName))
            {
                return null;
            }
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + _fileName + ";Read Only=True"))
                using (var command = new SQLiteCommand(sql, connection))
                {
                    command.CommandType = commandType;
                    connection.Open();
                    var table = new DataTable();
                    using (var adapter = new SQLiteDataAdapter(command))
                    {
                        adapter.Fill(table);
                    }
                    return table;
                }
            }
            catch (Exception ex)
            {
                UcSysAPI.LogError(ex, "读取专业库", false);
                return null;
            }
        }
    }
}
