/*
 * Business-logic class for listing properties, backed by an IListingProperties data-access object
 * stored in a readonly field.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 业务逻辑类ListingProperties 的摘要说明。
    /// </summary>
    public partial class ListingPropertiesBll
    {
        private readonly IListingProperties _dal;
    }
}
