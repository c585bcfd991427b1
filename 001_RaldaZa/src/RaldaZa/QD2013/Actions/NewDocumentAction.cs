/*
 * Two commands create a new project from a template and open it in a new document view. The
 * template depends on the current project's mode: 自由模式 takes FreeModeTemplate and any other mode
 * takes DefModeTemplate. 新建工程 may ask for the list save format first, while 新建工程1 never asks.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 新建签证变更模板
    /// </summary>
    [Cmd("新建工程")]
    internal sealed class NewDocumentAction : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            var mode = Global.CurrentProject.开启的模式 == 模式.自由模式
                                       ? Document1.FreeModeTemplate
                                       : Document1.DefModeTemplate;

            var doc = new creator_ZybgGcmb(mode).Do();

            var isDefaultProjectSaveType = QdContext.IsDefaultProjectSaveType;
            // Null means no save format is set in QdContext, so the user chooses one; a non-null
            // value is used without asking.
            if (isDefaultProjectSaveType == null)
            {
                //选择清单保存格式
                var form = new ListTypeForm();
                var result = form.ShowDialog(appWorkspace.AsForm());

                // Any result other than Cancel takes the form's choice; on Cancel,
                // isDefaultProjectSaveType stays null.
                if (result != DialogResult.Cancel)
                {
                    isDefaultProjectSaveType = form._IsDefaultProjectSaveType;
                }
            }

            // Runs even after Cancel: the project keeps the template's save type (none in the shipped templates).
            appWorkspace.NewDocumentView(doc, isDefaultProjectSaveType);

        }
    }

    /// <summary>
    /// 新建签证变更模板 不选择列表
    /// </summary>
    [Cmd("新建工程1")]
    internal sealed class NewDocumentAction1 : AppWorkspaceAction
    {
        /// <summary>
        /// 执行动作。将会在工作空间动作执行管理器中调用。
        /// </summary>
        /// <param name="appWorkspace"></param>
        /// <returns></returns>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            var mode = Global.CurrentProject.开启的模式 == 模式.自由模式
                                       ? Document1.FreeModeTemplate
                                       : Document1.DefModeTemplate;

            var doc = new creator_ZybgGcmb(mode).Do();

            // The stored save format goes to the view as it is, null included, and no dialog is
            // shown.
            appWorkspace.NewDocumentView(doc, QdContext.IsDefaultProjectSaveType);

        }
    }
}
