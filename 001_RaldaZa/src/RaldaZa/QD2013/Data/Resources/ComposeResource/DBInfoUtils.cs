/*
 * Supplies DBInfo objects. GetInfoFromDatabase passes its file argument on to the path overload of
 * GetInfoFromXml, and both GetInfoFromXml overloads return a new DBInfo made by its parameterless
 * constructor, so each call hands back a separate instance.
 */
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public static class DBInfoUtils
    {
        /// <summary>
        ///  从数据库文件中得到 DBInfo 
        /// </summary>
        public static DBInfo GetInfoFromDatabase(string dbfile)
        {
            var dbinfo = GetInfoFromXml(dbfile);
            return dbinfo;
        }

        /// <summary>
        /// 从XML文件中得到DBInfo信息
        /// </summary>
        public static DBInfo GetInfoFromXml(string xmlPath)
        {
            return new DBInfo();
        }

        /// <summary>
        /// 从XML文件中得到DBInfo信息
        /// </summary>
        public static DBInfo GetInfoFromXml(System.IO.Stream s)
        {
            return new DBInfo();
        }

    }
}
