using System.Collections.Generic;
using RaldaZa.QD2013;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace 计算式.Action
{
    /// <summary>
    /// Base for formula-list commands, bound to ExpressionForm through the generic argument.
    /// </summary>
    public abstract class ExpressionViewAction : DocumentViewExpansionAction<ExpressionForm>
    {
        /// <summary>
        /// The formula lines of the panel's work item: the panel is the action's view, else the
        /// workspace's active expansion view when that is a formula panel (it then becomes the
        /// action's view); null without a panel or a work item.
        /// </summary>
        protected ElementList<ExpLine> GetLines(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ExpressionForm;
            return this.View == null ? null : this.View.BandHelper.Lines;
        }

        /// <summary>
        /// The line of the panel's focused row; null when none is focused.
        /// </summary>
        protected ExpLine FocusedLine
        {
            get { return this.View == null ? null : this.View.OperatingTreeList.GetFocusedRow() as ExpLine; }
        }

        /// <summary>
        /// Puts the lines into the list from index on and shows them, with the item's quantity they give; one undo
        /// step named name, or null when there is no line to put.
        /// </summary>
        protected IHistoryMemento PutLines(ElementList<ExpLine> lines, int index, IEnumerable<ExpLine> newLines, string name)
        {
            var list = new List<IMemento>();
            foreach (ExpLine line in newLines)
            {
                lines.Insert(index, line);
                list.Add(new ElementListItemMemento<ExpLine>(lines, index++, line, false));
            }
            if (list.Count == 0)
                return null;
            list.Add(this.View.BandHelper.QuantityMemento());
            this.View.BandHelper.DoAfterSet(true);
            this.View.RefreshData();
            return new ElementHistoryMementoGroup(name, list);
        }
    }
}
