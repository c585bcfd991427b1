using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 费用定额
    /// </summary>
    [CmdAttribute("费用定额")]
    public class 费用定额 : AppWorkspaceAction
    {
        /// <summary>
        /// Opens the help page of the fee rations (费用定额帮助, fydebz) of the product's service in
        /// the browser.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            RaldaZa.Framework.Core.Utility2.LaunchWebSite(appWorkspace.AsForm(), "fydebz");
        }

       

    }
}
