using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// One listing read for navigation.
    /// </summary>
    public class ListingItem
    {
        public ListingData Data { get; set; }
    }

    /// <summary>
    /// Reads the listings given by code into navigation items, in their order.
    /// </summary>
    public class ListingItemReader
    {
        private readonly Dictionary<string, ListingData> _listingDatas;
        private readonly Document _document;

        public ListingItemReader(Dictionary<string, ListingData> listingDatas, Document document)
        {
            this._listingDatas = listingDatas;
            this._document = document;
        }

        public List<ListingItem> ReadListingList()
        {
            List<ListingItem> items = new List<ListingItem>();
            foreach (ListingData data in this._listingDatas.Values)
            {
                items.Add(new ListingItem { Data = data });
            }
            return items;
        }
    }
}
