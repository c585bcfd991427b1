using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QB.Core.ViewModels.商务评审
{
    /// <summary>
    ///  评标价评定视图操作View
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
     [ComVisible(false)]
    public class CompareRationDetailsViewModel : ViewModel<ICompareRationDetailsLayoutView>
    {
        /// <summary>
        /// 已上传商务评审文件集合
        /// </summary>
        public ObservableCollection<Document> ZBDocuments { get; set; }
        /// <summary>
        /// 投标人集合
        /// </summary>
        public ObservableCollection<Bidder> Bidders { get; set; }
        /// <summary>
        /// 评审商务文件
        /// </summary>
        public Document SelectedDocument { get; set; }
        /// <summary>
        /// 评标价评定投标人
        /// </summary>
        public Bidder SelectedBidder { get; set; }

        /// <summary>
        /// These three views are assigned by the controller's OpenDetails before Load and
        /// ShowDialog run. The controller treats them as CompareRationDetailsView.
        /// </summary>
        public object CatalogsTreeView { get; set; }

        public object QdDetailsView { get; set; }

        public object QdListView { get; set; }

        /// <summary>
        /// Attaches the layout the three views are placed in: the list view when it is that
        /// layout, and only when none is attached yet.
        /// </summary>
        public void Load()
        {
            if (m_View.View == null && QdListView is ICompareRationDetailsLayoutView)
                m_View.View = (ICompareRationDetailsLayoutView)QdListView;
        }

        /// <summary>
        /// 展示界面
        /// </summary>
        /// <param name="owner"></param>
        public void ShowDialog(object owner)
        { 
            // The dialog is always owned by the application's main window. DataContext is set
            // before ShowView so bindings resolve against this view model.
            var view = this.View;
            view.DataContext = this;
            (view as DevExpress.Xpf.Core.DialogWindow).Owner = System.Windows.Application.Current.MainWindow ;
            view.ShowDialog(owner);
            // The refresh is raised with this view model as sender, after ShowView returns.
            CatalogSectionSummaryEvents.RaiseRefresh(this, new CatalogSectionSummaryRefreshRequestEventArgs());
        }
    }
}
