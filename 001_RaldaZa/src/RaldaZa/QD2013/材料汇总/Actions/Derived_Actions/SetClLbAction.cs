/*
 * Sets a material category on summary rows. It takes the selected rows whose category is blank,
 * asks for a value from the category template, and writes it to every summary row whose
 * four-decimal code-and-name key matches one of those rows. Matching HL groups are gathered
 * alongside. The original selection, the HL items and their groups go into an
 * AfterMovePackageColumnMemento, whose undo calls that memento's Undo and whose redo runs
 * PerformAction again. Any early exit returns null with no row changed.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置材料类别")]
    public class SetClLbAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // This is an as-cast, so CurrentData must be a ClhzDataModel; otherwise the template
            // lookup below fails once any row is selected.
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // Only selected rows whose category is blank are considered.
            var select = CurrentNodes.Where(p =>
            {
                if (p.Tag is ClHzItem ClItem)
                {
                    if (string.IsNullOrWhiteSpace(ClItem.CLLB))
                        return true;
                }
                return false;
            }).Select(r => (ClHzItem)r.Tag).ToList();
            if (select.Count() == 0) { return null; }
            // Choices are all values of the category template.
            ConfigValue_t configValue = new ConfigValue_t(ClhzModel.GetCLLbTemplate().SelectMany(m => m.Values));
            WindowValue<string> w = new WindowValue<string>();
            w.configValue = configValue;
            w.LoadConfig();
            w.窗体标题 = "请选择";
            // Cancel or a blank choice aborts without any change.
            if (w.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return null; }
            if (string.IsNullOrWhiteSpace(w.SelectedValue) == true) { return null; }
            // A deferred query, evaluated again at each use.
            var selects = ClhzModel.ListItem.Where(g => select.Where(l => l.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == g.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0);
            // Matching rows get the category and the 材料类别 modification mark.
            ClhzModel.ListItem.ForEach(f => { if (selects.Contains(f)) { f.CLLB = w.SelectedValue; f.XGBJ = ((int)ClHzItem.EnumXgbj.材料类别).ToString(); } });
            List<HLItem> replaceHLs = new List<HLItem>();
            List<ClItem[]> replaceCls = new List<ClItem[]>();
            // HL pairs are only collected for the undo selection. Their category is not changed
            // here.
            ClhzModel.MapHLInfo(f =>
            {
                // Each group's first item gives the key; the whole group goes to replaceCls and
                // that first item to replaceHLs, so both lists stay index-aligned.
                if (selects.Where(k => k.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == f[0].MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0)
                {
                    replaceCls.Add(f);
                    replaceHLs.Add(f[0]);
                }
            });
            var memento = CreateMemento();
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            var oldSelection = afterMovePackageColumnMemento.OldSelection;
            // Only the originally selected rows are stored here, not every row the category was
            // written to.
            oldSelection.ClhzItems = select.ToArray();
            oldSelection.HL = replaceHLs.ToArray();
            oldSelection.Cl = replaceCls.ToArray();
            oldSelection.Xm = null;
            return memento;
        }
        private memento.AfterMovePackageColumnMemento CreateMemento()
        {
            var m = new memento.AfterMovePackageColumnMemento();
            m.Command = this;
            // Redo calls PerformAction again, so it rereads the current selection and shows the
            // choice dialog anew; its result replaces e.Data.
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
