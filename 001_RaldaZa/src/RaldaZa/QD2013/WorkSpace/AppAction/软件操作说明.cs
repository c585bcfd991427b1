using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 软件操作说明
    /// </summary>
    [CmdAttribute("软件操作说明")]
    public class 软件操作说明 : AppWorkspaceAction
    {
        /// <summary>
        /// Opens the operating instructions page (czsm) of the product's service in the browser.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            RaldaZa.Framework.Core.Utility2.LaunchWebSite(appWorkspace.AsForm(), "czsm");
        }
    }
}
