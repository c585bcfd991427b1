using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// A bidder's result of a bill check (核对): the bill items it concerns and their sections.
    /// </summary>
    [ComVisible(false)]
    public class ZYSJHeDuiResult : BidderResult
    {
        public ZYSJHeDuiResult(Bidder bidder)
            : base(bidder, null)
        {
            Catalogs = new List<Catalog>();
        }

        public ObservableCollection<XmItem> XmItems { get; set; }

        public List<Catalog> Catalogs { get; private set; }
    }
}
