/*
 * ProjectType table data access built on BaseSqliteDbDal and implementing IProjectType, with an
 * internal static self slot.
 */
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:ProjectType
    /// </summary>
    public class ProjectType : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Standard.Interface.IProjectType
    {
        internal static ProjectType _Instance = null;
    }
}
