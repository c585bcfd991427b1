/*
 * Dbinfo data access built on BaseSqliteDbDal and implementing IDBInfo, with an internal static
 * self slot.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
    /// <summary>
    /// 数据访问类:Dbinfo
    /// </summary>
    public class DbDalInfo : BaseSqliteDbDal, IDBInfo
    {
        internal static DbDalInfo _Instance = null;
    }
}
