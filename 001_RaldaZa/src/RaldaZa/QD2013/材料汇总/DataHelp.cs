using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The rows the row tool (ColorTagFrm) sets: the selected summary rows of its tree, with their
    /// colour and row category; each change is one step of the workspace's history.
    /// </summary>
    public static class DataHelp
    {
        /// <summary>
        /// The selected rows of ColorTagFrm's tree that hold a summary item.
        /// </summary>
        public static List<ColorTagRow> GetRowsEditAble1()
        {
            if (ColorTagFrm.TreeList == null)
                return new List<ColorTagRow>();
            return ColorTagFrm.TreeList.Selection.Cast<TreeListNode>().Select(node => new ColorTagRow(node))
                .Where(row => row.Item != null).ToList();
        }

        /// <summary>
        /// Gives the rows the colour (an ARGB value).
        /// </summary>
        public static void SetRowsColor1(TreeListNodes nodes, int color, HistoryRecorder history)
        {
            ChangeRowColorOrSymbol(nodes, color, null, history);
        }

        /// <summary>
        /// Gives the rows the colour (null: each keeps its own) and the row category (null: each keeps
        /// its own); undo puts back what each row had.
        /// </summary>
        public static void ChangeRowColorOrSymbol(TreeListNodes nodes, int? color, int? symbol, HistoryRecorder history)
        {
            List<ClHzItem> items = nodes.Cast<TreeListNode>().Select(ColorTagRow.ItemOf).Where(item => item != null).ToList();
            if (items.Count == 0)
                return;
            var before = items.Select(item => Tuple.Create(item, item.Color, item.Symbol2)).ToList();
            Action apply = () =>
            {
                foreach (ClHzItem item in items)
                {
                    if (color.HasValue)
                        item.Color = color.Value;
                    if (symbol.HasValue)
                        item.Symbol2 = symbol.Value;
                }
            };
            // The step makes the change as it is made (its redo); undo puts back each row's own.
            IHistoryMemento step = new Memento(null, () =>
            {
                foreach (var row in before)
                {
                    row.Item1.Color = row.Item2;
                    row.Item1.Symbol2 = row.Item3;
                }
                if (ColorTagFrm.TreeList != null)
                    ColorTagFrm.TreeList.Refresh();
            }, apply);
            if (history != null)
                history.Record(step);
        }
    }
}
