/*
 * List of content rows for one listing, with an extra Add that converts a work-content object: Bh,
 * Tzxm and Tzms are copied, Je goes to QdTzje and QdcontentID to WorkcontentsID. A null argument
 * throws when Bh is read.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    [Serializable]
    public class CustomListingContentList : List<CustomListingContent>
    {
        public void Add(CustomListingWorkContents content)
        {
            CustomListingWorkContents temp = content as CustomListingWorkContents;

            this.Add(new CustomListingContent
            {
                Bh = temp.Bh,
                Tzxm = temp.Tzxm,
                Tzms = temp.Tzms,
                QdTzje = temp.Je,
                WorkcontentsID = temp.QdcontentID
            }
            );
        }
    }
}
