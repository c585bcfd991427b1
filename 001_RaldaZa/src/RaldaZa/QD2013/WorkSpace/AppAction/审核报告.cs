using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.QDBusiness;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 审核报告
    /// </summary>
    [CmdAttribute("审核报告")]
    public class 审核报告 : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the audit report window (GcshFrmV2) of the active project over the main window;
        /// without an open project the user is told.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null || Global.AppWorkspace.IsPlaceholder(workspace))
            {
                System.Windows.Forms.MessageBox.Show("请先打开工程。", "审核报告");
                return;
            }
            using (var form = new GcshFrmV2(workspace))
            {
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
