using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 工程量: base of the bill-quantity commands, on the bill view (分部分项/技术措施,
    /// CalculateDetailView, this program's counterpart of the bill-quantity form) whose work items
    /// they change.
    /// </summary>
    public abstract class FbfxViewAction : DocumentViewExpansionAction<CalculateDetailView>
    {
        #region 当前活动树
        /// <summary>
        /// 树形结构
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            // Null when there is no View.
            get
            {
                return View?.tlItems;
            }
        }
        #endregion
        #region 当前活动树
        /// <summary>
        /// 当前活动工单文档: the workspace of the bill view; null without one.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get
            {
                return View?.Workspace;
            }
        }

        /// <summary>
        /// The bill view the command runs on: its view, else the workspace's active expansion view
        /// when that is a bill view (it then becomes the action's view); null when neither is.
        /// </summary>
        protected CalculateDetailView GetView(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as CalculateDetailView;
            return this.View;
        }
        #endregion

        #region 当前选中对象 
        /// <summary>
        /// 当前选中的分部分项
        /// </summary>
        public XmItem SelectItem
        {
            get
            {
                return View?.ActiveXmItem;
            }
        }

        /// <summary>
        /// 全部清单列表: the items of every row of the view, in the tree's order
        /// </summary>
        public List<XmItem> AllXmList { get { return View.tlItems.AllNodes().Select(node => node.Tag as XmItem).Where(item => item != null).ToList(); } }

        #region ···节点 行
        /// <summary>
        /// 获取当前选中的树形节点
        /// </summary>
        public TreeListNode ActiveTopNode
        {
            get
            {
                return View?.tlItems.FocusedNode;
            }
        }
        #endregion

        /// <summary>
        /// 重绘视图: the view shows its items again and marks the document changed
        /// </summary>
        public void RepaintView()
        {
            if (View.Workspace != null && View.Workspace.Document != null)
                View.Workspace.Document.IsModified = true;
            View.RefreshData();
        }
        #endregion

        /// <summary>
        /// 所选的清单: the items of the view's selected rows, else the focused item
        /// </summary>
        public List<XmItem> SelectedXmItems
        {
            get
            {
                var items = View.tlItems.Selection.Cast<TreeListNode>().Select(node => node.Tag as XmItem).Where(item => item != null).ToList();
                if (items.Count == 0 && SelectItem != null)
                    items.Add(SelectItem);
                return items;
            }
        }

        /// <summary>
        /// 清单视图的数据
        /// </summary>
        protected FbfxStore Store
        {
            get { return new FbfxStore(View); }
        }

        /// <summary>
        /// 命令所在的清单视图
        /// </summary>
        protected CalculateDetailView DocumentView
        {
            get { return View; }
        }
    }
}
