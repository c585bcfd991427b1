using DevExpress.XtraRichEdit;
using RaldaZa.QD2013;
using RaldaZa.Framework.Common;
using System.Xml.XPath;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using System.Runtime.ExceptionServices;
using ListViewSorting;

namespace ProjectStructureCommands
{
    /// <summary>
    /// Command "工程.工程结构", run against the current document workspace.
    /// </summary>
    [Cmd("工程.工程结构")]
    internal class ProjectStructureCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Shows the structure of the project (its catalogs, their bill items and lines) in the
        /// catalog tree window (GcCalogTreeViewFrm) over the workspace's window.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.GcCalogTreeViewFrm(workspace.Document))
            {
                form.Text = "工程结构";
                form.ShowDialog(workspace.GetWindow());
            }
            return null;
        }
    }
}
