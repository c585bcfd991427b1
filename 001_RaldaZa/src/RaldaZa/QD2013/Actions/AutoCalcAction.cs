using RaldaZa.QD2013.QDBusiness.自动计算;

namespace RaldaZa.QD2013.Actions
{
    /// <summary>
    /// 自动计算: shows the automatic calculation view beside the project, which recalculates the
    /// project whenever it changes and reports its cost; run again, it stops and hides the view.
    /// </summary>
    [Cmd("工程.自动计算")]
    public sealed class AutoCalcAction : DocumentWorkspaceAction
    {
        /// <summary>
        /// The report the view shows: the project cost (结果.工程造价).
        /// </summary>
        public const string ReportTemplete = "结果.工程造价";

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
            {
                documentWorkspace.SwitchAutoCalc(new AutoCalcSetting { ReportTemplete = ReportTemplete, ConfigTemplete = "", Target = new TargetSetting() });
            }
            return null;
        }
    }
}
