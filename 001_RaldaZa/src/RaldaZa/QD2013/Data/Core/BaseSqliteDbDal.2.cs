using System.Runtime.Caching;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    public partial class BaseSqliteDbDal : BaseFileDbDal<SqLiteDbHelper>
    {
    }
}
