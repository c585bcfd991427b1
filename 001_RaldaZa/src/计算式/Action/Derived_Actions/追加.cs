using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.追加: puts a new, empty formula line (counted in the sum) at the end of
    /// the work item's lines; one undo step.
    /// </summary>
    [Cmd("计算式.追加")]
    public class 追加 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            if (lines == null)
                return null;
            return PutLines(lines, lines.Count, new[] { new ExpLine { IsAdd = true } }, this.CmdName);
        }
    }
}
