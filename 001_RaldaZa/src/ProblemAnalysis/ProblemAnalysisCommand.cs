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
    }
}
