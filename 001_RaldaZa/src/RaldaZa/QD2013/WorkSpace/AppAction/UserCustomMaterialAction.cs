/*
 * Menu command that opens the maintenance window for user-added materials modally over the
 * workspace; Init runs before it is shown, and the window is disposed once it closes.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.用户补充数据导航;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 系统 > 用户补充材料：打开用户补充材料的维护窗体（目录为材料类别，资材存于用户补充材料库）
    /// </summary>
    [CmdAttribute("用户补充材料维护")]
    public class 用户补充材料维护 : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            using (var form = new CallSupplementaryLibraryFrm())
            {
                form.Text = "用户补充材料";
                form.StartPosition = FormStartPosition.CenterParent;
                form.Init();
                form.ShowDialog(appWorkspace.AsForm());
            }
        }
    }
}
