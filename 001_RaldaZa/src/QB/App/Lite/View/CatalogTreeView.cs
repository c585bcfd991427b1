using System.Windows.Controls;
using System.Windows.Data;
using QB.Core.ViewModels;
using QB.Core.Views;

namespace QB.App.Lite.View
{
    /// <summary>
    /// The catalog tree (its XAML is not in the repository; built in code): a tree of its view
    /// model's catalogs in a scrolling panel.
    /// </summary>
    public class CatalogTreeView : UserControl, ICatalogTreeView
    {
        private readonly ScrollViewer _scroll;

        public CatalogTreeView(CatalogTreeViewModel viewModel)
        {
            TreeView tree = new TreeView();
            tree.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Catalogs"));
            this._scroll = new ScrollViewer { Content = tree };
            this.Content = this._scroll;
            this.DataContext = viewModel;
        }

        public void ResetScroll()
        {
            this._scroll.ScrollToTop();
            this._scroll.ScrollToLeftEnd();
        }
    
        public System.Predicate<object> Filter
        {
            get { return ((TreeView)this._scroll.Content).Items.Filter; }
            set { ((TreeView)this._scroll.Content).Items.Filter = value; }
        }
    }
}
