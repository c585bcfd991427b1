using System.Collections.Generic;
using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.删除: takes the focused formula line out of the work item's lines; one
    /// undo step. Without a focused line nothing changes.
    /// </summary>
    [Cmd("计算式.删除")]
    public class 删除 : ExpressionViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ElementList<ExpLine> lines = GetLines(workspace);
            ExpLine line = FocusedLine;
            if (lines == null || line == null || lines.IndexOf(line) < 0)
                return null;
            var list = new List<IMemento> { new ElementListItemMemento<ExpLine>(lines, lines.IndexOf(line), line) };
            lines.Remove(line);
            list.Add(this.View.BandHelper.QuantityMemento());
            this.View.BandHelper.DoAfterSet(true);
            this.View.RefreshData();
            return new ElementHistoryMementoGroup(this.CmdName, list);
        }
    }
}
