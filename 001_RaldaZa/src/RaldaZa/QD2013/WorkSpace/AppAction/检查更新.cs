using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 检查更新
    /// </summary>
    [CmdAttribute("检查更新")]
    public class 检查更新 : AppWorkspaceAction
    {
        /// <summary>
        /// Compares the version on the update server with the installed one; a newer one can be
        /// installed at once with the updater.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            SDSimpleUpdate.SimpleUpdate update = new SDSimpleUpdate.SimpleUpdate(RaldaZa.Framework.AppManager.SystemIni.GetIni().GetUri(true));
            string serverVersion;
            string nativeVersion;
            try
            {
                serverVersion = ReadAll(update.SDSimpleUpdate_GetServerVersion(AppId));
                nativeVersion = ReadAll(update.SDSimpleUpdate_GetNativeVersion(AppId));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("检查更新失败：" + ex.Message, "检查更新");
                return;
            }
            if (serverVersion.Trim() == nativeVersion.Trim())
            {
                MessageBox.Show("当前已是最新版本。", "检查更新");
                return;
            }
            if (MessageBox.Show("有新版本 " + serverVersion.Trim() + "，是否现在升级？", "检查更新", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                update.SDSimpleUpdate_RunUplive(AppId);
            }
        }

        /// <summary>
        /// The id the program is known by to the update service (as AppWorkspace asks it).
        /// </summary>
        private const string AppId = "YOUR_UPDATE_APP_ID";

        private static string ReadAll(System.IO.Stream stream)
        {
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
