/*
 * Menu command that opens the maintenance window for user-added bill items as a modal dialog
 * centred over the workspace, calling Init before showing it and disposing it when it closes.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.用户补充数据导航;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统 > 用户补充清单：打开用户补充清单的维护窗体（目录与清单存于用户补充清单库）
    /// </summary>
    [CmdAttribute("用户补充清单维护")]
    public class 用户补充清单维护 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new CustomListingMangerFrm())
            {
                form.Text = "用户补充清单";
                form.StartPosition = FormStartPosition.CenterParent;
                form.Init();
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
