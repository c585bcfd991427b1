using System.ComponentModel.Composition;
using QB.Core.Business;
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using System.Collections.ObjectModel;
using QB.Model;
using DevExpress.XtraTreeList.Nodes;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 价格列表 视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class JgclListViewModel : ViewModel<IJgclListView>
    {
        /// <summary>
        /// 对比表格子节点
        /// </summary>
        public ObservableCollection<Document> ZBDocuments { get; set; }
        public ObservableCollection<Bidder> Bidders { get; set; }

        /// <summary>
        /// These plain auto-properties raise no change notification, so setting them from code does
        /// not update bindings.
        /// </summary>
        public Document SelectedDocument { get; set; }
        public Bidder SelectedBidder { get; set; }

        /// <summary>
        /// 左侧清单树
        /// </summary>
        public dynamic CatalogsTreeView { get; set; }
        /// <summary>
        /// 详情面板
        /// </summary>
        public dynamic QdDetailsView { get; set; }

        /// <summary>
        /// 对比总表
        /// </summary>
        public dynamic JgclDetailView { get; set; }

        /// <summary>
        /// Only attaches owner as the view; nothing is shown here. Owner must implement
        /// IJgclListView, or the cast fails at runtime.
        /// </summary>
        public void ShowDialog(dynamic owner)
        {
            var window_z = (IJgclListView)owner;
            m_View.View = window_z;
        }
    
        /// <summary>
        /// 目录树视图模型 of the layout.
        /// </summary>
        public CatalogTreeViewModel TreeViewModel { get; set; }

        /// <summary>
        /// The layout the comparison's parts are placed in (this view model).
        /// </summary>
        public JgclListViewModel Context
        {
            get { return this; }
        }

        public CatalogTreeViewModel GetTreeView()
        {
            return TreeViewModel;
        }
    }
}
