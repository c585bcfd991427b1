using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 定额勘误
    /// </summary>
    [CmdAttribute("工程.定额勘误")]
    public class 定额勘误 : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the ration correction window (新定额勘误窗体) of the active project: one window
        /// at a time, owned by the project's workspace; without an open project the user is told.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
            {
                MessageBox.Show("请先打开工程。", "定额勘误");
                return;
            }
            新定额勘误窗体.GetInstance(workspace).Activate();
        }
    }

}
