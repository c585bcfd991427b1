/*
 * RationWork data access built on BaseSqliteDbDal and implementing IRationWork, with an internal
 * static self slot.
 */
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:RationWork
    /// </summary>
    public class RationWork : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Standard.Interface.IRationWork
    {
        internal static RationWork _Instance = null;
    }
}
