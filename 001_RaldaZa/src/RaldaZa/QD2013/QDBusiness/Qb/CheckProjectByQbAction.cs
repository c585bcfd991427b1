using RaldaZa.QD2013.QDBusiness.投标检测;

namespace RaldaZa.QD2013.QDBusiness.Qb
{
    /// <summary>
    /// 清标检查: the open project checked against the source cost file the user chooses, through QB's
    /// evaluations, in the bid-check window (CheckProjectByQbForm, with its settings window).
    /// </summary>
    [Cmd("tsrBtnCheckProjectByQb1")]
    internal sealed class CheckProjectByQbAction : AppWorkspaceAction
    {
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            CheckProjectByQbForm form = CheckProjectByQbForm.GetInstance(appWorkspace.GetActiveDocumentWorkspace());
            form.Show();
            form.Activate();
        }
    }
}
