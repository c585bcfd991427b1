/*
 * Marks evaluation materials. Selected rows already marked "是" are matched by merged code and name
 * to every ListItem row with the same key. All rows are set to 否, and only the matched rows are
 * set back to 是. Undo only resets the record structs.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.设置评标用主要材料")]
    public class 设置评标用主要材料 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // ToList runs the query before the flags are reset. The filter reads
            // IsEvaluationMaterial, which is set to 否 next, so a lazy query would then find no
            // row.
            var selects = (from selectedNode in CurrentNodes
                          let selectItem = selectedNode.Tag as ClHzItem
                          where selectItem != null && selectItem.IsEvaluationMaterial == "是"
                          let results = ClhzModel.ListItem.AsParallel().Where(f => f.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == selectItem.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位))
                          from result in results
                          select result).ToList();

            // An empty match leaves every flag as it was and returns null.
            if (selects.Count() == 0) { return null; }
            ClhzModel.ListItem.ForEach(f => f.IsEvaluationMaterial = "否");
            foreach (var s in selects) { s.IsEvaluationMaterial = "是"; }
            SingleCmdMemento m = new SingleCmdMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);

            };
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ClhzModel.ResetAllRecordStructs();
            };
            return m;
        }

    }
}
