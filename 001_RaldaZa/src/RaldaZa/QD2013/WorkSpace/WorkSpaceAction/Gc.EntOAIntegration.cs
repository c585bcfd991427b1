/*
 * Shows EntOAIntegrationFrm without blocking (Show rather than ShowDialog) and returns null at
 * once, so the command neither waits for the window nor adds an undo step.
 */
using RaldaZa.QD2013.QDBusiness;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    [Cmd("工程.企业OA集成")]
    public class EntOAIntegration : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            RaldaZa.QD2013.WorkSpace.Forms.EntOAIntegrationFrm frm = new RaldaZa.QD2013.WorkSpace.Forms.EntOAIntegrationFrm();
            frm.Show();
			return null;
        }
    }
}
