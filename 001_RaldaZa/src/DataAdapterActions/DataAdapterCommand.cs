using RaldaZa.QD2013;
using DevExpress.Spreadsheet;

namespace DataAdapterActions
{
    /// <summary>
    /// The Cmd attribute string is the key that binds this class to its command; renaming it
    /// unbinds the command.
    /// </summary>
    [Cmd("工程.数据适配")]
    internal class DataAdapterCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Shows the data adaptation window (DataAdaptation: the shared material catalogs of the
        /// shared folder's database) over the workspace's window.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.DataAdaptation())
            {
                form.Init();
                form.ShowDialog(workspace.GetWindow());
            }
            return null;
        }
    }
}
