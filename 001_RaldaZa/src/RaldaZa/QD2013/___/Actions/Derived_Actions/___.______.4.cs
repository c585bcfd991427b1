using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Linq;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Pastes the rows of the clipboard's text before the focused line (at the end of the list when
    /// no line is focused), as from a spreadsheet: one line per row, its tab-separated cells taken
    /// as 编号, 名称, 规格, 单位, 类别, 单价 and 数量 (later cells may be missing; a row without 编号 is
    /// skipped). One undo step; a clipboard without such rows changes nothing.
    /// </summary>
    [Cmd("消耗量.粘贴")]
    public class PasteAction : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList hlList = this.View == null ? null : this.MainForm.HLList;
            if (hlList == null || !Clipboard.ContainsText())
                return null;
            var selectItem = this.TreeList.GetFocusedRow() as HLItem;
            int index = selectItem == null ? hlList.Count : hlList.IndexOf(selectItem);
            if (index < 0)
                index = hlList.Count;

            List<HLItem> pasted = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .Select(row => row.Split('\t'))
                .Where(cells => cells[0].Trim().Length > 0)
                .Select(cells => new HLItem
                {
                    BH = Cell(cells, 0),
                    MC = Cell(cells, 1),
                    GG = Cell(cells, 2),
                    DW = Cell(cells, 3),
                    LB = Cell(cells, 4),
                    DJ = Number(Cell(cells, 5)),
                    SL = Number(Cell(cells, 6)),
                }).ToList();
            if (pasted.Count == 0)
                return null;
            var memento = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "粘贴" };
            foreach (var hl in pasted)
            {
                hlList.Insert(index, hl);
                memento.Add(new HLItemRemoveMemento(hlList, index++, hl, false));
            }
            this.MainForm.SetFlag();
            this.MainForm.RefreshData();
            return memento;
        }

        private static string Cell(string[] cells, int i)
        {
            return i < cells.Length ? cells[i].Trim() : "";
        }

        /// <summary>
        /// A cell's number; an empty or unreadable cell gives 0.
        /// </summary>
        private static double Number(string cell)
        {
            double value;
            return double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
