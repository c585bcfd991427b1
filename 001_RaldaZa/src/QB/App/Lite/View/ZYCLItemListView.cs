using System.Windows.Controls;
using System.Windows.Data;
using QB.Core.Base;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Infrastructure;
using QB.Model;

namespace QB.App.Lite.View
{
    /// <summary>
    /// The main-material list (its XAML is not in the repository; built in code): a grid of its view
    /// model's rows (ClItems); vm is the view model it shows.
    /// </summary>
    public class ZYCLItemListView : UserControl, IZYCLItemListView
    {
        private readonly DataGrid _grid;

        public ZYCLItemListView(ZYCLItemListViewModel viewModel)
        {
            this._grid = new DataGrid { IsReadOnly = true };
            this._grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ClItems"));
            this.Content = this._grid;
            this.vm = viewModel;
        }

        public ZYCLItemListViewModel vm
        {
            get { return this.DataContext as ZYCLItemListViewModel; }
            set { this.DataContext = value; }
        }

        public void batchSelect()
        {
            if (this.vm != null && this.vm.batchSelectCommand != null)
                this.vm.batchSelectCommand.Execute(null);
        }

        public void batchCancel()
        {
            if (this.vm != null && this.vm.batchCancelCommand != null)
                this.vm.batchCancelCommand.Execute(null);
        }

        /// <summary>
        /// The catalogs ticked in the document's tree (Catalog.IsSelected), root included.
        /// </summary>
        public Catalog[] GetAllSelectCatalogs()
        {
            Catalog root = this.vm?.Document?.RootCatalog;
            if (root == null)
                return new Catalog[0];
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Concat(new[] { root }, root.AllSubCatalogs), c => c.IsSelected));
        }

        /// <summary>
        /// The rows are read again from the view model.
        /// </summary>
        public void RefreshData()
        {
            this._grid.Items.Refresh();
        }

        /// <summary>
        /// The Excel settings form of the document's main materials (with the control-price file and
        /// the guideline version it reads), shown; null while the program registers none.
        /// </summary>
        public IZYSettingExcelHelper ShowForm(Document doc, string kzjXmlPath, string guidelineVersion)
        {
            if (this.vm != null)
            {
                this.vm.KzjXmlPath = kzjXmlPath;
                this.vm.GuidelineVersion = guidelineVersion;
            }
            IZYSettingExcelHelper helper = ServiceLocator.Instance.Resolve<IZYSettingExcelHelper>();
            if (helper == null)
                return null;
            helper.OutDocument = doc;
            helper.Show();
            return helper;
        }
    }
}
