using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 数据访问类:ListingProperties
    /// </summary>
    public partial class ListingProperties : BaseSqliteDbDal, IListingProperties
    {
    }
}
