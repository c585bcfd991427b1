/*
 * Marks main materials. Selected rows whose HelpCategory is "是" are matched by merged code and
 * name to every ListItem row with the same key. Every row's IsMainMaterial is then cleared, and
 * only the matched rows are set. Undo resets the record structs and clears IsMainMaterial on HL
 * items.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置主要材料")]
    public class 设置主要材料 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            var selects = from selectedNode in CurrentNodes
                          let selectItem = selectedNode.Tag as ClHzItem
                          where selectItem != null && selectItem.HelpCategory == "是"
                          let results = ClhzModel.ListItem.AsParallel().Where(f => f.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == selectItem.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位))
                          from result in results
                          select result;

            // selects is a lazy query, run once for Count and again for the loop; when nothing
            // matches, no flag is changed and null is returned.
            if (selects.Count() == 0) { return null; }
            ClhzModel.ListItem.ForEach(f => f.IsMainMaterial = false);
            foreach (var s in selects) { s.IsMainMaterial = true; }
            SingleCmdMemento m = new SingleCmdMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);

            };
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ClhzModel.ResetAllRecordStructs();
                ClhzModel.HLItems.ForEach(f => { f.IsMainMaterial = false; });
            };
            return m;
        }

    }
}
