/*
 * Model of a listing together with its content rows. The getter creates an empty list when the
 * field is null, so readers never see null; assigning null only makes the next read start a fresh
 * empty list.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    [Serializable]
    public class CustomListing : Listing
    {
        private CustomListingContentList _customListingContentList = null;

        public CustomListing()
            : base()
        {
        }

        public CustomListingContentList CustomListingContentList
        {
            get
            {
                if (this._customListingContentList == null)
                {
                    this._customListingContentList = new CustomListingContentList();
                }
                return _customListingContentList;
            }
            set { _customListingContentList = value; }
        }
    }
}
