/*
 * Opens the market-price window over the summary and copies each changed row's DJ into the pairs
 * summed into that row. Each row's Sjbj is snapshotted before the dialog, so only rows whose
 * nonzero price changed take part. One AfterMovePackageColumnMemento records the changed rows and
 * pairs for undo.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 市场价设置：选中的汇总项（没有选中时为全部）列在市场价设置窗体中，用户输入各项的市场价；
    /// 确定后汇总项与其汇总的消耗量取所输的市场价，一步可撤销
    /// </summary>
    [Cmd("材料汇总.市场价设置")]
    public class 市场价设置 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Caches the active summary form as View when none is set yet.
            if (this.View == null && workspace != null && workspace.ActiveExpansionView is MaterialSummaryForm)
                this.View = (MaterialSummaryForm)workspace.ActiveExpansionView;
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // Without a summary model the command records nothing.
            if (ClhzModel == null) { return null; }
            // The window reads the selected rows from the model when it loads; a row is set only
            // when a price other than 0 is typed in its price cell.
            Dictionary<ClHzItem, decimal> before = ClhzModel.ListItem.ToDictionary(p => p, p => p.Sjbj);
            ScjSzForm form = new ScjSzForm();
            form.WorkSpace = workspace;
            if (form.ShowDialog() != DialogResult.OK) { return null; }
            // A row counts when its Sjbj is nonzero and differs from the snapshot, or when the row
            // was not in the snapshot. For example, 0 → 12.5 is taken, while 12.5 → 12.5 or any 0
            // is skipped. A null list gives no rows.
            List<ClHzItem> select = form.ClHzList == null ? new List<ClHzItem>() : form.ClHzList.Where(p => p.Sjbj != 0 && (!before.ContainsKey(p) || before[p] != p.Sjbj)).ToList();
            if (select.Count == 0) { return null; }
            List<HLItem> replaceHLs = new List<HLItem>();
            List<ClItem[]> replaceCls = new List<ClItem[]>();
            // Each line summed into a set row takes the row's new price, as 替换品牌价 writes it.
            ClhzModel.MapHLInfo(f =>
            {
                // A pair belongs to the first changed row equal to its f[0]. Pairs of unchanged
                // rows are left as they are.
                ClHzItem row = select.FirstOrDefault(p => p.Equals((ClItem)f[0]));
                if (row == null) return;
                f[1].DJ = row.DJ;
                f[1].UnitPriceExplain.市场价 = row.DJ;
                replaceHLs.Add(f[1]);
                replaceCls.Add(f);
            });
            // The memento is made after the edits, so its selection lists exactly the rows and
            // pairs changed above. Totals are recomputed before it is returned.
            var memento = CreateMemento();
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            var oldSelection = afterMovePackageColumnMemento.OldSelection;
            oldSelection.ClhzItems = select.ToArray();
            oldSelection.HL = replaceHLs.ToArray();
            oldSelection.Cl = replaceCls.ToArray();
            oldSelection.Xm = null;
            afterMovePackageColumnMemento.UpdateAllZCJE();
            return memento;
        }

        private memento.AfterMovePackageColumnMemento CreateMemento()
        {
            var m = new memento.AfterMovePackageColumnMemento();
            m.Command = this;
            // Redo reruns the whole command, so the window opens again.
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);
            };
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ((memento.AfterMovePackageColumnMemento)h).Undo(GlobalBasePath);
            };
            return m;
        }
    }
}
