using System;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// A bill item of a bidder's file and the item that replaces it in the comparison.
    /// </summary>
    [Serializable]
    public class BidderXmItemReplaceRecord
    {
        public XmItem Original { get; set; }

        public XmItem Replace { get; set; }
    }
}
