using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 版本信息
    /// </summary>
    [CmdAttribute("版本信息")]
    public class 版本信息 : AppWorkspaceAction
    {
        /// <summary>
        /// Shows the version lines of the program's operation log (Global.GetVerInfo).
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            System.Windows.Forms.MessageBox.Show(appWorkspace.MainForm, Global.GetVerInfo(), "版本信息");
        }
    }
}
