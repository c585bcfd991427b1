/*
 * BllCache over ListingBll, so its Blls dictionary maps string keys to ListingBll objects.
 */
using RaldaZa.QD2013.Data.Core.Listing;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    public class ListingDbCache : BllCache<ListingBll>
    {
    }
}
