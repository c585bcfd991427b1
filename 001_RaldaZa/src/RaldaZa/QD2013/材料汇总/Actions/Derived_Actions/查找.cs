/*
 * Wires a search box to the row list through RefernceSearch. Empty text removes the filter and the
 * list-change hook and makes every row visible. Other text installs filter predicates and a hook
 * that reapplies them to every row, runs the hook once, and shows a message when no row remains
 * visible.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.查找")]
    public class 查找 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            ClhzModel.RefernceSearch(workspace.GetWindow(), (_, __) =>
            {
                string text = (_ as SearchControl).Text;
                if ("".Equals(text) || text == null)
                {
                    ClhzModel.CLFilterCriteria = null;
                    ClhzModel.ClItemListChangedAction = null;
                    ClhzModel.ListItem.ForEach(item => item.Visible = true);
                }
                else
                {
                    // Program.Cancel is reset to false before a new filter is applied.
                    Program.Cancel = false;
                    // A row stays visible when it passes one of the four tests: LikeUnit, exact
                    // code, name contains, and exact unit.
                    Func<ClHzItem, bool>[] itemFilter = { item => item.LikeUnit(text), item => item.BH == text, item => item.MaterialNameContains(text), item => item.DW == text };

                    ClhzModel.CLFilterCriteria = itemFilter;
                    // The hook reads CLFilterCriteria each time it runs, so once the text is
                    // cleared it returns at once even if it is still called.
                    Action changedAction = () =>
                    {
                        if (ClhzModel.CLFilterCriteria == null) { return; }
                        ClhzModel.ListItem.ForEach(item =>
                        {
                            item.Visible = ClhzModel.CLFilterCriteria.Any(r => r(item));
                        });
                    };
                    // The hook is registered with the model and also run once here, so the current
                    // rows are filtered now.
                    ClhzModel.SetClItemListChangedAction(changedAction);
                    changedAction();
                    if (ClhzModel.ListItem.Exists(item => item.Visible) == false) System.Windows.Forms.MessageBox.Show("没有找到满足条件的信息。", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                }
            });
            return null;
        }

    }
}
