using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 数据访问类:RationWork
    /// </summary>
    public partial class RationWork : BaseSqliteDbDal, IRationWork
    {
    }
}
