using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Guide.Interface;
using RaldaZa.QD2013.Data.Core.Guide.Model;

namespace RaldaZa.QD2013.Data.Core.Guide
{
    public partial class RationGuide : BaseSqliteDbDal, IRationGuide
    {
    }
}
