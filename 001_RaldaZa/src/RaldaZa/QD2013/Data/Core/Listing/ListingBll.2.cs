/*
 * Business-logic class that reaches listing data only through the IListing held in _dal.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 业务逻辑类 的摘要说明。
    /// </summary>
    public class ListingBll
    {
        private readonly IListing _dal;
    }
}
