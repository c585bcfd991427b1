using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 材料指引 (the toolbar's button and 工具 > 材料指引): shows the one material guide window on the active
    /// project; nothing without an open project.
    /// </summary>
    [Cmd("tsbClzy")]
    public class MaterialGuideAction : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            IDocumentWorkspace workspace = appWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
            {
                return;
            }
            材料指引窗口 form = 材料指引窗口.GetInstance(workspace);
            form.Show(appWorkspace.AsForm());
            form.Activate();
        }
    }
}
