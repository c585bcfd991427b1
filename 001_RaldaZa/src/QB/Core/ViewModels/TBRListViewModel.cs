/*
 * Backs an ITBRListView with a BidderDataModel collection, a DocumentRoot and four commands for
 * adding, clearing, batch adding and directory adding.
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
    using System.Windows.Input;

    [Serializable, ComVisible(false), Export]
    public class TBRListViewModel : ViewModel<ITBRListView>
    {
        public ObservableCollection<BidderDataModel> Bidders { get; set; }

        public DocumentRoot Root { get; set; }

        /// <summary>
        /// The commands are assigned from outside, and nothing in this class runs them.
        /// </summary>
        public ICommand AddCommand { get; set; }

        public ICommand ClearAllCommand { get; set; }

        public ICommand BatchAddCommand { get; set; }

        public ICommand DirectoryAddCommand { get; set; }
    }
}
