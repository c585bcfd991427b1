/*
 * Runs the command registered under "消耗量.调用补充库". It resolves the view, reads the current item from
 * MainForm, and filters the rows of both fee tables by type and by the flag. It flags those rows
 * first and only then builds the UpdateMemento, so the fee recalculation sees the new flags. The
 * caller receives the monitor named after ActionTitle.
 */
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Flags as IsFromBs every 总规费 子目 row in the Fbf and Qtxmf tables not already flagged. The
    /// returned memento recomputes 其他费用 and 其他费用_费率.
    /// </summary>
    [Cmd("消耗量.调用补充库")]
    public class 调用补充库 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Looks the view up only when none is set yet. If there is still no view, the method
            // returns null and changes nothing.
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null)
                return null;
            var xxjItem = this.MainForm.XmItem;
            var fType = GclType.其他费用_费率_规费_总规费_子目;
            if (_docWorkspaceSrv.Document.DocTempType == DocumentTreeItemType2.清单标底)
            {
                fType = GclType.其他费用_费率_规费_总规费_子目;
            }

            var fbiaoItems = from item in xxjItem.Qdjj_Jsfy_Fbf.Rows
                             where item.FyGclType == fType
                             where item.IsFromBs == false
                             select item;//规费
            var items = from item in xxjItem.Qdjj_Jsfy_Qtxmf.Rows
                        where item.FyGclType == fType
                        where item.IsFromBs == false
                        select item;//规费
            // Count runs the deferred query once and ToList runs it again. The flags are set only
            // after both, so both runs see the same rows.
            if (items.Count() > 0)
            {
                // ToList materialises the rows before the flag changes, because the query filters
                // on that same flag.
                items.ToList().ForEach(item=> item.IsFromBs = true);
            }

            if (fbiaoItems.Count() > 0)
            {
                fbiaoItems.ToList().ForEach(item => item.IsFromBs = true);
            }
            // The monitor is built as an argument before the UpdateMemento constructor runs
            // CalculatorFeiYong. The recalculation therefore finishes before this method returns.
            return new UpdateMemento(
               () => Entry.CalculatorFeiYong(new[] { GclType.其他费用, GclType.其他费用_费率 }),
               new CompoundActionMementoMonitor(ActionTitle, _docWorkspaceSrv.Document)
               ).mementos;
        }

        /// <summary>
        /// Always returns HsType.CommonXs, whatever hl and type hold.
        /// </summary>
        private HsType GetHsType(HLItem hl, string type)
        {
            var 专业 = hl.GetExp(ExpIdTable.g_b_Flag425_ZY, false);
            var 厂家 = hl.GetExp(ExpIdTable.g_b_Flag425_CJ, false);
            return HsType.CommonXs;
        }
    }
}
