using RaldaZa.Framework.Common;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.追加图形计算式: asks for the formula taken from the drawing and puts it at
    /// the end of the work item's lines as a line 说明 "图形计算式" (counted in the sum); one undo
    /// step. An empty answer or Cancel changes nothing.
    /// </summary>
    [Cmd("计算式.追加图形计算式")]
    public class 追加图形计算式 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            if (lines == null)
                return null;
            string exp = InputBoxFrm.ShowInputBox("追加图形计算式", "图形计算式：", "").Trim();
            if (exp.Length == 0)
                return null;
            return PutLines(lines, lines.Count, new[] { new ExpLine { Desc = "图形计算式", Exp = exp, IsAdd = true } }, this.CmdName);
        }
    }
}
