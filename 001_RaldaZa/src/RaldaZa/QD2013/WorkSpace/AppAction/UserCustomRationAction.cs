/*
 * Menu command that shows the maintenance window for user-added quotas modally, centred over the
 * workspace window, and disposes it once the dialog returns.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.用户补充数据导航;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统 > 用户补充定额维护：打开用户补充定额的维护窗体（目录、定额与其组成存于用户补充定额库）
    /// </summary>
    [CmdAttribute("用户补充定额维护")]
    public class 用户补充定额维护 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new CustomRationMangerFrm())
            {
                form.Text = "用户补充定额维护";
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
