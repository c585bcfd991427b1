using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.插入: puts a new, empty formula line (counted in the sum) before the
    /// focused line, or first when none is focused; one undo step.
    /// </summary>
    [Cmd("计算式.插入")]
    public class 插入 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            if (lines == null)
                return null;
            ExpLine line = FocusedLine;
            int index = line == null ? 0 : System.Math.Max(0, lines.IndexOf(line));
            return PutLines(lines, index, new[] { new ExpLine { IsAdd = true } }, this.CmdName);
        }
    }
}
