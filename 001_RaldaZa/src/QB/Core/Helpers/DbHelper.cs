using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Dapper;

namespace QB.Core.Helpers
{
    /// <summary>
    /// 数据库帮助器: runs queries on the evaluation's local SQLite database (its supplement data
    /// templates, T_SupplementDataTemplate). Each call opens the file, runs and closes it again.
    /// </summary>
    public static class DbHelper
    {
        private static string _databasePath;

        /// <summary>
        /// Path of the local database: the one set here, else the setting QbDatabasePath, else
        /// QbData.db beside the program.
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                if (!string.IsNullOrEmpty(_databasePath))
                    return _databasePath;
                string path = ConfigurationManager.AppSettings["QbDatabasePath"];
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QbData.db") : path;
            }
            set { _databasePath = value; }
        }

        /// <summary>
        /// Runs the query with its named parameters (@name) and returns the first column of each row
        /// (or the rows mapped on T's properties), read in full before the file is closed.
        /// </summary>
        public static IEnumerable<T> Query<T>(string sql, Dictionary<string, object> parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabasePath))
            {
                connection.Open();
                return connection.Query<T>(sql, new DynamicParameters(parameters)).ToList();
            }
        }
    }
}
