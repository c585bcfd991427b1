/*
 * RationCatalog data access built on BaseSqliteDbDal and implementing IRationCatalog, with an
 * internal static self slot.
 */
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:RationCatalog
    /// </summary>
    public class RationCatalog : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Standard.Interface.IRationCatalog
    {
        internal static RationCatalog _Instance = null;
    }
}
