using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 晨曦科技首页
    /// </summary>
    [CmdAttribute("晨曦科技首页")]
    public class 晨曦科技首页 : AppWorkspaceAction
    {
        /// <summary>
        /// Opens the home page of the product's service in the browser.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            RaldaZa.Framework.Core.Utility2.LaunchWebSite(appWorkspace.AsForm());
        }
    }
}
