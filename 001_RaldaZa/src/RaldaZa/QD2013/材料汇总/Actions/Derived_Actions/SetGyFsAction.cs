/*
 * Sets the supply mode Gyfs on selected rows that have none yet, and on every row and HL pair
 * sharing their merged code and name. The mode comes from a WindowBase3 value prompt that defaults
 * to 地材, and choosing 不操作 cancels. Matched rows get the mode text plus an XGBJ mark of 供应方式, and
 * each matched pair gets the mode on both entries. The selected rows, HL items and pairs go into
 * the memento's OldSelection.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置供应方式")]
    public class SetGyFsAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // Only nodes tagged with a ClHzItem whose Gyfs is null, empty or whitespace are kept,
            // so rows that already have a mode are skipped.
            var select = CurrentNodes.Where(p=> {
                if(p.Tag is ClHzItem ClItem)
                {
                    if (string.IsNullOrWhiteSpace(ClItem.Gyfs))
                        return true;
                }
                return false;
            }).Select(r =>(ClHzItem)r.Tag).ToList();
            // When every selected row already has a mode, the command returns null before any
            // prompt.
            if (select.Count() == 0) { return null; }
            ClHzItem.EnumGyFs gyfs = WindowBase3.GetValue<ClHzItem.EnumGyFs>(ClHzItem.EnumGyFs.地材, "供应方式");
            if (gyfs == ClHzItem.EnumGyFs.不操作) { return null; }
            // The selected rows are taken once (ToList), so the rows and lines that match them
            // are found after the rows' mode is set.
            var selects = ClhzModel.ListItem.Where(g => select.Where(l => l.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == g.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0);
            // The enum's integer is turned into text once and reused for rows and HL pairs.
            string s_gyfs = Program.ToString((int)gyfs);
            ClhzModel.ListItem.ForEach(f => { if (selects.Contains(f)) { f.Gyfs = s_gyfs; f.XGBJ = ((int)ClHzItem.EnumXgbj.供应方式).ToString(); } });
            List<HLItem> replaceHLs = new List<HLItem>();
            List<ClItem[]> replaceCls = new List<ClItem[]>();
            ClhzModel.MapHLInfo(f =>
            {
                // Pairs are matched on f[0]; both f[0] and f[1] take the mode, but only f[0] goes
                // into the HL list while the whole pair goes into the Cl list.
                if (selects.Where(k => k.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == f[0].MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0)
                {
                    replaceCls.Add(f);
                    f[1].Gyfs=
                        f[0].Gyfs=s_gyfs;
                    replaceHLs.Add(f[0]);
                }
            });
            var memento = CreateMemento();
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            var oldSelection = afterMovePackageColumnMemento.OldSelection;
            // OldSelection gets only the originally selected rows, not every row matched by key.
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
