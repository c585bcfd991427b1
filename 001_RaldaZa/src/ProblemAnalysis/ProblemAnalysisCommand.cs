using RaldaZa.QD2013;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System.Collections.Generic;

namespace ProblemAnalysis
{
    /// <summary>
    /// 工程自动问题分析
    /// </summary>
    [Cmd("工程.问题分析")]
    internal sealed class ProblemAnalysisCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Errors collected by the analysis run.
        /// </summary>
        private List<DocumentError> errors;

        /// <summary>
        /// Looks at the project for the problems the analysis knows and shows them in the problem
        /// analysis window (问题分析窗体), where each can be mended and the project looked at again.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            errors = RaldaZa.QD2013.WorkSpace.Forms.问题分析窗体.CheckProject(workspace);
            using (var form = new RaldaZa.QD2013.WorkSpace.Forms.问题分析窗体(workspace, errors))
                form.ShowDialog(workspace.GetWindow());
            return null;
        }
    }
}
