using RaldaZa.QD2013;
using System.Windows.Forms;

namespace 费用编辑.Actions
{
    /// <summary>
    /// Base for actions on an open fee view; T fixes the expansion type so FyView needs no cast.
    /// </summary>
    public abstract class FeeViewAction<T> : DocumentViewExpansionAction<T> where T : 费用编辑.Forms.IBaseFeeFormExpansion
    {
        /// <summary>
        /// The fee view the action works on (its View).
        /// </summary>
        public T FyView
        {
            get
            {
                return this.View;
            }
        }

        /// <summary>
        /// The fee view the action works on, under the name the fee commands use: its view, else
        /// the active document workspace's active expansion view when that is a fee view (it then
        /// becomes the action's view).
        /// </summary>
        public T Doc
        {
            get
            {
                if (this.View == null && Global.AppWorkspace != null)
                    GetFirstDocumentAsT(Global.AppWorkspace.GetActiveDocumentWorkspace());
                return this.View;
            }
        }

        /// <summary>
        /// The fee view the command runs on: its view, else the workspace's active expansion view
        /// when that is a fee view (it then becomes the action's view); null when neither is.
        /// </summary>
        protected T GetFirstDocumentAsT(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null && workspace.ActiveExpansionView is T)
                this.View = (T)workspace.ActiveExpansionView;
            return this.View;
        }

        /// <summary>
        /// The name the command's history entry carries: the command name.
        /// </summary>
        protected string ExecuteCmd
        {
            get
            {
                return this.CmdName;
            }
        }

        /// <summary>
        /// The project state the fee commands read through the view: its sub-project, the fee
        /// tables of the view's kind by sub-project and the project; null when the view shows no
        /// fee table of a sub-project.
        /// </summary>
        protected LastWjtz _LastWjtz
        {
            get { return LastWjtz.Of(Doc); }
        }

        /// <summary>
        /// The view the command works on, as the fee commands name it.
        /// </summary>
        protected T UIFace
        {
            get { return Doc; }
        }

        /// <summary>
        /// The fee view the command works on, as the fee commands name it.
        /// </summary>
        protected T _FeeCtrl
        {
            get { return Doc; }
        }

        /// <summary>
        /// The command as the view's window, whose ViewBase runs the view's other commands
        /// (OnViewCmd).
        /// </summary>
        public FeeViewAction<T> Window
        {
            get { return this; }
        }

        public FeeViewAction<T> ViewBase
        {
            get { return this; }
        }

        /// <summary>
        /// Runs the fee command of that name, found as the program finds it, on this command's view
        /// (whose list the band helper binds), and hands back what it records; null when no fee
        /// command has the name.
        /// </summary>
        public IHistoryMemento OnViewCmd(string cmd, object bandHelper, object args)
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            var action = (workspace != null ? workspace.ActionFactory : new WorkspaceActionFactory()).NewAction(cmd, 0) as FeeViewAction<T>;
            if (action == null)
                return null;
            action.View = this.View;
            return action.PerformAction(workspace);
        }

        /// <summary>
        /// Shows the view's data again after a command changed it.
        /// </summary>
        protected void UpdateView()
        {
            if (Doc != null)
                Doc.RefreshView();
        }

        /// <summary>
        /// The view shows its rows again, and the step of the fee the command added is given (null when it
        /// added none): undo takes the fee out of its list, redo puts it back.
        /// </summary>
        protected IHistoryMemento Added(RaldaZa.QD2013.Model.FyItem item)
        {
            UpdateView();
            var list = item == null ? null : item.OwnerAsList() as RaldaZa.QD2013.Model.FyList;
            if (list == null)
                return null;
            return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(ExecuteCmd, new System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento>
            {
                new RaldaZa.QD2013.Model.ElementListItemMemento<RaldaZa.QD2013.Model.FyItem>(list, list.IndexOf(item), item, false)
            });
        }

        /// <summary>
        /// Takes the node's fee out of its list (FyList.Delete), shows the view's rows again and gives the
        /// step (null when nothing was taken out): undo puts the fee back in its place, redo takes it out again.
        /// </summary>
        protected IHistoryMemento Deleted(RaldaZa.QD2013.Model.FyList fyCollection, DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            var item = node.Tag as RaldaZa.QD2013.Model.FyItem;
            var list = item == null ? null : item.OwnerAsList() as RaldaZa.QD2013.Model.FyList ?? fyCollection;
            int index = list == null ? -1 : list.IndexOf(item);
            fyCollection.Delete(node);
            UpdateView();
            if (index < 0 || list.IndexOf(item) >= 0)
                return null;
            return new RaldaZa.QD2013.HistoryMementos.ElementHistoryMementoGroup(ExecuteCmd, new System.Collections.Generic.List<RaldaZa.QD2013.Model.IMemento>
            {
                new RaldaZa.QD2013.Model.ElementListItemMemento<RaldaZa.QD2013.Model.FyItem>(list, index, item)
            });
        }
    }
}
