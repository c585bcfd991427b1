using System;
using System.Windows.Forms;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.HistoryMementos;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Actions {
    /// <summary>
    /// Base class for the tree actions: each works on the ActivityTreeList given at construction
    /// (a fee adjustment page's own tree, see PerformOn), or on the active view's tree when the
    /// command factory makes it.
    /// </summary>
    abstract class AdjustTreeListAction : DocumentWorkspaceAction {
        private cxTreeListPlus _activityTreeList;
        public AdjustTreeListAction(cxTreeListPlus activityTreeList, string pageName) {
            ActivityTreeList = activityTreeList;
            this.PageName = pageName;
        }

        /// <summary>
        /// Made by the command factory, which passes no arguments: the tree is then the one of the
        /// active document workspace's active view, and the page is that view's name.
        /// </summary>
        protected AdjustTreeListAction()
            : this(Global.AppWorkspace?.GetActiveDocumentWorkspace()?.ActiveExpansionView.AsTreeListView()?.TreeList,
                   Global.AppWorkspace?.GetActiveDocumentWorkspace()?.ActiveExpansionView?.GetName()) {
        }

        protected string PageName;

        /// <summary>
        /// Runs the command of type T on a page's own tree: the row menus of the fee adjustment
        /// pages hand their tree and page name this way.
        /// </summary>
        public static IHistoryMemento PerformOn<T>(cxTreeListPlus pageTree, string pageName, IDocumentWorkspace workspace)
            where T : AdjustTreeListAction, new() {
            T action = new T();
            action.ActivityTreeList = pageTree;
            action.PageName = pageName;
            return action.PerformAction(workspace);
        }

        protected cxTreeListPlus ActivityTreeList {
            get { return _activityTreeList; }
            set { _activityTreeList = value; }
        }

        /// <summary>
        /// Levels count from 0 at the roots. Nodes at level leve get Expanded = isExpand, every
        /// ancestor is expanded, and deeper nodes and leaves are left untouched. For example, leve
        /// 2 opens levels 0 and 1 and sets level 2.
        /// </summary>
        public void ExpandOrCollapse(int leve, bool isExpand) {
            var _treeList = ActivityTreeList;
            Action<TreeListNodes> fun = null;
            fun = (nodes) => {
                foreach (TreeListNode node in nodes) {
                    if (node.HasChildren == false) {
                        continue;
                    }
                    if (node.Level == leve) {
                        node.Expanded = isExpand;
                        continue;
                    }
                    if (node.Level < leve) {
                        node.Expanded = true;
                        fun(node.Nodes);
                    }
                }
            };
            foreach (TreeListNode node in _treeList.Nodes) {
                // Roots are never passed to fun, so they always end up expanded, even when leve is
                // 0.
                fun(node.Nodes);
                node.Expanded = true;
            }
        }
    }
}
