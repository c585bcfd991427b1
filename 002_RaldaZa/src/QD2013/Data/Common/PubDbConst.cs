/*
 * Shared constants for database files: a header name, the allowed extensions and a default
 * password that any code can set.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Data.Common
{
  public abstract class PubDbConst
  {
    public const string LibraryHeader = "DBInfo";

    /// <summary>
    /// Holds five extensions separated by '|'.
    /// </summary>
    public const string AllowDataBaseExt = ".dek|.clk|.qdk|.zyk|.mbk";


    public static string DefaultDbPasswd;
  }
}
