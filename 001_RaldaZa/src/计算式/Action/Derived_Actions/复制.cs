using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.复制: puts the focused formula line on the clipboard as a row of text,
    /// its 说明 and 计算式 separated by a tab (what 计算式.粘贴 reads, and what a spreadsheet takes);
    /// the lines do not change.
    /// </summary>
    [Cmd("计算式.复制")]
    public class 复制 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            ExpLine line = FocusedLine;
            if (lines == null || line == null)
                return null;
            Clipboard.SetText((line.Desc ?? "") + "\t" + (line.Exp ?? ""));
            return null;
        }
    }
}
