using System.Windows.Forms;
namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 省工料机信息网
    /// </summary>
    [CmdAttribute("省工料机信息网")]
    public class 省工料机信息网 : AppWorkspaceAction
    {
        /// <summary>
        /// Opens the provincial labour, material and machine price site page (gljxxw) of the product's service in the browser.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            RaldaZa.Framework.Core.Utility2.LaunchWebSite(appWorkspace.AsForm(), "gljxxw");
        }
    }
}
