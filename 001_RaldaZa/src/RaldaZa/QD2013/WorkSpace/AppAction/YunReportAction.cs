using RaldaZa.QD2013.WorkSpace.YunReport;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 云报表
    /// </summary>
    [CmdAttribute("云报表")]
    public class 云报表 : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the cloud report window (YunReportForm) for the active project (none open: for no
        /// project) over the main window.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new YunReportForm(appWorkspace.GetActiveDocumentWorkspace()))
            {
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
