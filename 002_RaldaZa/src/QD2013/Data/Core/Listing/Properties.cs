using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using Dapper;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public partial class Properties : BaseSqliteDbDal, IProperties
    {
    }
}
