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
    /// The main-item list (its XAML is not in the repository; built in code): a grid of its view
    /// model's items (XmItems); vm is the view model it shows.
    /// </summary>
    public class ZYXMItemListView : UserControl, IZYXMItemListView
    {
        public ZYXMItemListView(ZYXMItemListViewModel viewModel)
        {
            DataGrid grid = new DataGrid { IsReadOnly = true };
            grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("XmItems"));
            this.Content = grid;
            this.vm = viewModel;
        }

        public ZYXMItemListViewModel vm
        {
            get { return this.DataContext as ZYXMItemListViewModel; }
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
        /// The Excel settings form of the document's main items, shown; null while the program
        /// registers none.
        /// </summary>
        public IZYSettingExcelHelper ShowForm(Document doc)
        {
            IZYSettingExcelHelper helper = ServiceLocator.Instance.Resolve<IZYSettingExcelHelper>();
            if (helper == null)
                return null;
            helper.OutDocument = doc;
            helper.Show();
            return helper;
        }
    }
}
