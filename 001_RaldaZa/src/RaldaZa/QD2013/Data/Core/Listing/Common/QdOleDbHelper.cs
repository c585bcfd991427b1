/*
 * Exposes one connection string shared across the process, stored in a public static field,
 * through a read-only static property.
 */
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using SqlQueryHelpers;

namespace RaldaZa.QD2013.Data.Core.Listing.Common
{
    public class QdOleDbHelper
    {
        /// <summary>
        /// 共用连接串
        /// </summary>
        public static string connectionString;

        private static QdOleDbHelper instance;
        /// <summary>
        /// 当前共用连接串
        /// </summary>
        public static string CommonConnectionString
        {
            get
            {
                // Reads the field at call time, so this returns null until something assigns
                // connectionString.
                string retstr = connectionString;
                return retstr;
            }
        }
    }
}
