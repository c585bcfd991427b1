/*
 * SQLite implementation of IDbHelper; each instance keeps its path, password, connection string
 * and one SQLiteConnection, and all instances share the static default bytes.
 */
using System.Data.SQLite;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// SqLite数据库帮助类
    /// </summary>
    public partial class SqLiteDbHelper : IDbHelper
    {
        private static readonly byte[] _defaultData;
        
        private readonly string _path;

        private readonly string _pwd;


        private string _connectionString;

        private readonly SQLiteConnection _connection;
    }
}
