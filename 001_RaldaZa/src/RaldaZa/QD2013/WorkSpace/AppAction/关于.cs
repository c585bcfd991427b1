/*
 * Runs the 关于 command by showing the program's About window as a modal dialog.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    [Cmd("关于")]
    public class 关于 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            new RaldaZa.QD2013.WorkSpace.Forms.AboutForm().ShowDialog();
        }
    }
}
