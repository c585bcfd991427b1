/*
 * Abstract OLE DB helper with a static connection string, initially empty.
 */
namespace RaldaZa.QD2013.QDCommon.Utils
{
    public abstract class DbHelperOleDb
    {
        public static string connectionString = "";

        internal static DbHelperOleDb _instance = null;
    }
}
