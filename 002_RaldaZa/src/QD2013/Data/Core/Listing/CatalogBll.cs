/*
 * Business layer over catalogs; it works through an ICatalog data-access object.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class CatalogBll
    {
        private readonly ICatalog _dal;
    }
}
