/*
 * Business-logic class for listing work contents, backed by an IListingWorkContents data-access
 * object stored in a readonly field.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 业务逻辑类ListingWorkContents 的摘要说明。
    /// </summary>
    public class ListingWorkContentsBll
    {
        private readonly IListingWorkContents _dal;
    }
}
