using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// 目录结构调整
    /// </summary>
    [DisableAutoCalc]
    [DisableAutoSave]
    [MemberAction]
    [Cmd("工程.目录结构调整")]
    class 工程目录结构调整 : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var frm=new CatalogStructAdjuctFrm(workspace))
            {
                // Opened modally outside select mode and disposed on close; returning null keeps
                // the action out of undo history (each change made in the dialog is a step of its own).
                frm.IsSelectMode = false;
                frm.ShowDialog(workspace.GetWindow());
            }
            
            return null;
        }
    }
}
