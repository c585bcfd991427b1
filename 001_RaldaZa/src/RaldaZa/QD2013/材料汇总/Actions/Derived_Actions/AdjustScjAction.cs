/*
 * Runs the market-price adjustment command on the material summary. It sets the model's adjustScj
 * flag, lets AdjustScjWindow edit the row list, and on OK writes the result back. It then pushes
 * each row's price down to its lines and returns an undoable memento. On any other dialog result
 * the flag is cleared again and null is returned, so no history entry is made.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.市场价调整")]
    public class AdjustScjAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // The flag is set before the dialog opens and stays true after OK; only the path where
            // the dialog is not accepted resets it.
            ClhzModel.adjustScj = true;
            AdjustScjWindow w = new AdjustScjWindow(ClhzModel.ListItem);
            w.LoadConfig("调整市场价");
            w.窗体标题 = "调整市场价";
            if (w.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The window's Result replaces the whole row list, and the refresh after it runs
                // before any line is matched to its row with FindClItem.
                ClhzModel.ListItem = w.Result;
                ClhzModel.UpdateDataSource();
                // Every price explanation drops its end-price, ZhongJiaLei and 200万 flags, and each
                // line takes its row's adjusted price (in its own unit: 10t at ten times the price of
                // t), the row's amount following. The second refresh makes the grid show these.
                ClhzModel.MapHLInfo(h=> {
                    foreach (var f in h)
                    {
                        var item = f.UnitPriceExplain;
                        item.SetMaterialEndJg = false;
                        item.ZhongJiaLei = false;
                        item.能提供详细材料出厂价设备购置费金额大于200万元 = false;
                        ClHzItem row = ClhzModel.FindClItem(f, workspace);
                        f.DJ = row.PriceIn(f.DW);
                        row.HJ = row.SL * row.DJ;
                    }
                }); 
                ClhzModel.UpdateDataSource();
                // Order as written: the memento is created, passed to
                // clearSelectionAfterUpdateDataSource with the workspace, then UpdateAllZCJE runs
                // on that same object, which is what gets returned.
                var memento = CreateMemento();
                clearSelectionAfterUpdateDataSource(memento, workspace);
                var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
                afterMovePackageColumnMemento.UpdateAllZCJE();
                return memento;
            }
            ClhzModel.adjustScj = false;
            return null;
        }
        /// <summary>
        /// Redo reruns PerformAction on the workspace it is handed, which reopens the dialog; undo
        /// hands the base path to the memento's own Undo.
        /// </summary>
        private memento.AfterMovePackageColumnMemento CreateMemento()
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
