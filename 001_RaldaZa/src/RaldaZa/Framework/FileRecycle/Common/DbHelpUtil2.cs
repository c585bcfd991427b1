/*
 * Picks an ADO.NET provider factory, SQLite or SQL Server, from a name or an enum value, and
 * builds SQLite connection strings; any unknown name falls back to SQLite.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using RaldaZa.Framework.Core.DB;

namespace RaldaZa.Framework.FileRecycle.Common
{
  internal static class DbHelpUtil2
  {
    internal static DbProviderFactory GetDbProviderFactory(string providername)
    {
      switch (providername)
      {
        case "SQLite":
        case "SQLLite":
          return SQLiteFactory.Instance;
        case "SQLSERVER":
        case "SQLServer":
          return SqlClientFactory.Instance;
        default:
          return SQLiteFactory.Instance;
      }
    }

    internal static DbProviderFactory GetDbProviderFactory(this DbProviderType dbProviderType)
    {
      // The enum member's name text is matched case-sensitively, so only members spelled exactly
      // SQLLite or SQLServer are told apart.
      switch (dbProviderType.ToString())
      {
        case "SQLLite":
          return SQLiteFactory.Instance;
        case "SQLServer":
          return SqlClientFactory.Instance;
        default:
          return SQLiteFactory.Instance;
      }
    }

    internal static string GetSqliteConnectionString(string dbPath, string pwd = "")
    {
      var constr = string.Empty;
      if (string.IsNullOrWhiteSpace(pwd))
      {
        constr = "Data Source={0}";
      }
      else
      {
        // Example: dbPath "a.db" with pwd "x" gives Data
        // Source=a.db;Pooling=true;FailIfMissing=false;Password=x, while a blank pwd gives only
        // Data Source=a.db.
        constr = "Data Source={0};Pooling=true;FailIfMissing=false;Password=" + pwd;
      }
      return string.Format(constr, dbPath);
    }
  }
}
