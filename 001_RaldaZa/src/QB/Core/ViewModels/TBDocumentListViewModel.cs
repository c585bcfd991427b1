/*
 * Pairs one Bidder, TBR, with a collection of BiddingDataModel entries for an ITBDocumentListView,
 * and every member is an auto-property filled by the caller.
 */
namespace QB.Core.ViewModels
{
    using QB.Core.DataModels;
    using QB.Core.Views;
    using QB.Fx.Applications;
    using QB.Model;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows;

    [Serializable, ComVisible(false), Export]
    public class TBDocumentListViewModel : ViewModel<ITBDocumentListView>
    {
        public Bidder TBR { get; set; }

        public ObservableCollection<BiddingDataModel> Biddings { get; set; }
    }
}
