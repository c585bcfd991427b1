// Stand-in for parts of the maker's own class library (RaldaZa.ClassLibrary): its helper over the
// encrypted SQLite price libraries (System.Data.S_Helper with the password constant
// System.Data.PubConstant.XXJDBPassword) and the text encoding of its .bin price libraries
// (RaldaZa.ClassLibrary.SqliteHelper.PublicTool.Encode). The password and the encoding belong to
// the maker and are not written here: the password reads as null, and opening a library or asking
// for the encoding refuses with an exception, so the callers' reads end there.
using System;
using System.Text;

namespace System.Data
{
    /// <summary>Stand-in for the maker's SQLite helper; it opens no library.</summary>
    public class S_Helper
    {
        public void Open(string dbPath, string password)
        {
            throw new NotSupportedException("The maker's encrypted price library (" + dbPath + ") cannot be opened in this build.");
        }

        public DataTable ExecuteDataSet(string sql)
        {
            throw new InvalidOperationException("No price library is open.");
        }
    }

    /// <summary>Stand-in for the maker's constants; the price library password is not known here.</summary>
    public static class PubConstant
    {
        public static string XXJDBPassword
        {
            get { return null; }
        }
    }
}

namespace RaldaZa.ClassLibrary.SqliteHelper
{
    /// <summary>Stand-in for the maker's tool class; the encoding of its .bin price libraries is not known here.</summary>
    public class PublicTool
    {
        public Encoding Encode
        {
            get { throw new NotSupportedException("The maker's encoding of .bin price libraries is not available in this build."); }
        }
    }
}
