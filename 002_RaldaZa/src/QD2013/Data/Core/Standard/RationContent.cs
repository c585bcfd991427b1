/*
 * RationContent data access built on BaseSqliteDbDal and implementing IRationContent. It keeps a
 * DBInfo in currProjectInfo, which starts null, and a static self slot.
 */
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:RationContent
    /// </summary>
    public class RationContent : BaseSqliteDbDal,RaldaZa.QD2013.Data.Core.Standard.Interface.IRationContent
    {
        private DBInfo currProjectInfo = null;
        internal static RationContent _Instance = null;
    }
}
