using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.装材汇总;
using RaldaZa.QD2013.装材汇总.Forms;

namespace RaldaZa.QD2013.HsUI.Actions
{
    /// <summary>
    /// Shared base for the quota-item commands. Each derived command forwards straight to
    /// BaseAction.
    /// </summary>
    public abstract class HsBaseAction:DocumentWorkspaceAction
    {
        protected HsBaseAction()
        {
        }

        /// <summary>
        /// 窗体反向更新页面
        /// </summary>
        public void Refresh(IDocumentWorkspace ws)
        {

        }
    }
}
