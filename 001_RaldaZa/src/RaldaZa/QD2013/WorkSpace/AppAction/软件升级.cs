/*
 * Starts the update service's updater for the program's id. A failure goes to the service's error
 * handling and is then shown to the user.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using System.Web;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 软件升级
    /// </summary>
    [CmdAttribute("软件升级")]
    public class 软件升级 : AppWorkspaceAction
    {
        /// <summary>
        /// Runs the updater (Uplive) of the update service.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            // The service address comes from GetUri(true) of the system ini, the same one 检查更新
            // uses.
            SDSimpleUpdate.SimpleUpdate update = new SDSimpleUpdate.SimpleUpdate(RaldaZa.Framework.AppManager.SystemIni.GetIni().GetUri(true));
            try
            {
                update.SDSimpleUpdate_RunUplive("YOUR_UPDATE_APP_ID");
            }
            catch (System.Exception ex)
            {
                int code;
                update.SDSimpleUpdate_ErrorHandling(ex.Message, out code);
                MessageBox.Show("软件升级失败：" + ex.Message, "软件升级");
            }
        }
    }
}
