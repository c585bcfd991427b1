using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 定额问题解答
    /// </summary>
    [CmdAttribute("定额问题解答")]
    public class 定额问题解答 : AppWorkspaceAction
    {
        /// <summary>
        /// Opens the questions-and-answers page of the rations (dewtjd) of the product's service in the browser.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            RaldaZa.Framework.Core.Utility2.LaunchWebSite(appWorkspace.AsForm(), "dewtjd");
        }
    }
}
