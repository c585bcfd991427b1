/*
 * Works on selected rows that have a non-empty BreakLimit. If any of them has no price source, it
 * reports how many and stops. Otherwise it asks for a step value, where 不操作 stops the command,
 * builds a memento and clears the selection. It then shows how many ListItem rows sharing a key
 * with the selection have a BreakLimit.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置风险承包幅度")]
    public class 设置风险承包幅度 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            var select = CurrentNodes.Where(f => ((f.Tag as ClHzItem).BreakLimit??"") != "");
            int select_Count = 0;
            // The price-source check runs before the empty check, so a selection with no
            // BreakLimit rows passes it with a count of 0 and then returns null.
            if ((select_Count = select.Where(f=>f.Tag is ClHzItem clhz&& string.IsNullOrWhiteSpace(clhz.E_UnitPrice)).Count())>0)
            {
                System.Windows.Forms.MessageBox.Show($"选中的{select_Count}条材料单价来源为“手动录入”，无法设置风险承包幅度。", "确认", System.Windows.Forms.MessageBoxButtons.OK);
                return null;
            }
            if (select.Count() == 0) { return null; }
            // select is lazy over CurrentNodes, so selects re-reads the nodes each time a row is
            // tested.
            var selects = ClhzModel.ListItem.Where(g => select.Where(l => (l.Tag as ClHzItem).MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == g.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0);
            ClHzItem.EnumCbStep en = WindowBase3.GetValue<ClHzItem.EnumCbStep>(ClHzItem.EnumCbStep.等于, "可用范围");
            if (en == ClHzItem.EnumCbStep.不操作) { return null; }
            var memento = 设置风险承包幅度StartMemento(ClhzModel, workspace);
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            var oldSelection = afterMovePackageColumnMemento.OldSelection;
            int Count = 0;
            // Counts matched ListItem rows whose BreakLimit is not the empty string, so one
            // selected key shared by three rows gives 3.
            ClhzModel.ListItem.ForEach(f => { if (selects.Contains(f)) { if (f.BreakLimit!="")Count++; } });
            System.Windows.Forms.MessageBox.Show($"共找到{Count}条满足条件的信息", "消息", System.Windows.Forms.MessageBoxButtons.OK);
            
            // OldSelection lists only the selected rows; HL, Cl and Xm are set to null.
            oldSelection.ClhzItems = select.Select(f=>f.Tag as ClHzItem).ToArray();
            oldSelection.HL = null;
            oldSelection.Cl = null;
            oldSelection.Xm = null;
            return memento;
        }
        private memento.AfterMovePackageColumnMemento 设置风险承包幅度StartMemento(ClhzDataModel ClhzModel, IDocumentWorkspace workspace)
        {
            var m = new memento.AfterMovePackageColumnMemento();
            m.Command = this;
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
