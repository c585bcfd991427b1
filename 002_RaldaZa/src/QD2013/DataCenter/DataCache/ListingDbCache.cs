/*
 * A BllCache of ListingBll objects, whose private static instance the field initializer creates
 * eagerly.
 */
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Core.Listing;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class ListingDbCache : BllCache<ListingBll>
    {
        private static ListingDbCache _instance = new ListingDbCache();
    }
}
