using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.粘贴: each row of the clipboard's text becomes a formula line (counted in
    /// the sum) before the focused line, or at the end when none is focused: its 说明 the text
    /// before the first tab, its 计算式 the text after it (a row without a tab is the 计算式 alone);
    /// empty rows are skipped. One undo step.
    /// </summary>
    [Cmd("计算式.粘贴")]
    public class 粘贴 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            if (lines == null || !Clipboard.ContainsText())
                return null;
            ExpLine focused = FocusedLine;
            int index = focused == null || lines.IndexOf(focused) < 0 ? lines.Count : lines.IndexOf(focused);
            var pasted = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .Where(row => row.Trim().Length > 0)
                .Select(row =>
                {
                    int tab = row.IndexOf('\t');
                    return tab < 0
                        ? new ExpLine { Exp = row.Trim(), IsAdd = true }
                        : new ExpLine { Desc = row.Substring(0, tab).Trim(), Exp = row.Substring(tab + 1).Trim(), IsAdd = true };
                }).ToList();
            return PutLines(lines, index, pasted, this.CmdName);
        }
    }
}
