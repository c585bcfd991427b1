/*
 * Holds two database file path strings and a ClListCache reference for ClkCache, plus a private
 * static self slot that starts null.
 */
using RaldaZa.Framework.Core.DB;
using System.Data.OleDb;
using AtConsts = RaldaZa.QD2013.DataCenter.AtConsts;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class ClkCache
    {
        private string _jjcljkDbFile;
        private string _zbcodeDbFile;
        private ClListCache _clListCache;

        private static ClkCache _instance = null;
    }
}
