/*
 * RationContent data access over the SQLite base. The _db field holds a DBInfo object and, unlike
 * readonly fields, can be reassigned.
 */
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 定额中的定额费用计算表
    /// </summary>
    public partial class RationContent : BaseSqliteDbDal, IRationContent
    {
        DBInfo _db;
    }
}
