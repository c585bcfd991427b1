/*
 * Business layer for bill listings; it hands its work to an IListing data-access object that is
 * fixed once the object is built.
 */
using RaldaZa.QD2013.Data.Core.Guide.Interface;
using RaldaZa.QD2013.Data.Core.Guide.Model;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class ListingBll
    {
        /// <summary>
        /// 业务接口
        /// </summary>
        private readonly IListing _dal;
    }
}
