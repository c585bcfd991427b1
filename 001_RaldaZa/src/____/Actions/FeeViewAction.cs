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
    }
}
