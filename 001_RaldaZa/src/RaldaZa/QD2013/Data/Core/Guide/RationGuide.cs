using RaldaZa.QD2013.Data.Core.Guide.Interface;
using RaldaZa.QD2013.Data.Core.Guide.Model;

namespace RaldaZa.QD2013.Data.Core.Guide
{
    /// <summary>
    /// 数据访问类:RationGuide
    /// </summary>
    public partial class RationGuide : BaseSqliteDbDal, IRationGuide
    {
    }
}
