using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 数据访问类:ListingWorkContents
    /// </summary>
    public partial class ListingWorkContents : BaseSqliteDbDal, IListingWorkContents
    {
    }
}
