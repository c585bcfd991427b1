using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using QB.Fx.Applications;
using QB.Core.Views;
using QB.Core.DataModels;
using QB.Core;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows;

namespace QB.Core.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class QdListViewModel : ViewModel<IQdListView>
    {
        /// <summary>
        /// Replacing Items raises no notification, so a bound view keeps showing the previous
        /// collection view.
        /// </summary>
        public ICollectionView Items { get; set; }

        /// <summary>
        /// Setting this raises no change notification.
        /// </summary>
        public QdItemCompareResult SelectedItem { get; set; }

        public bool DisplayAll { get; set; }

        public void Focus(QdItemCompareResult obj)
        {
        }
        /// <summary>
        /// The active row of the list.
        /// </summary>
        public QdListItem ActiveItem { get; set; }

        /// <summary>
        /// Which rows the list shows (all when null).
        /// </summary>
        public System.Predicate<object> Filter
        {
            get { return Items == null ? null : Items.Filter; }
            set { if (Items != null) Items.Filter = value; }
        }

        public bool IsActive { get; private set; }

        /// <summary>
        /// Makes the list the active view; false when it already was.
        /// </summary>
        public bool Activate()
        {
            bool was = IsActive;
            IsActive = true;
            return !was;
        }
    }
}
