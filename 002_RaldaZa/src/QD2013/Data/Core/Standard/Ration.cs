/*
 * Ration data access built on BaseSqliteDbDal and implementing IRation. TABLE_NAME fixes the table
 * name as RATION, and there is also an internal static self slot.
 */
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.Interface;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:Ration
    /// </summary>
    public class Ration : BaseSqliteDbDal,RaldaZa.QD2013.Data.Core.Standard.Interface.IRation
    {
        private readonly string TABLE_NAME = "RATION";
        internal static Ration _Instance = null;
    }
}
