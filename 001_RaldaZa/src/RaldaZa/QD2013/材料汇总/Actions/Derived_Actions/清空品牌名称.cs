/*
 * Blanks the brand fields PPJ, PPJT and PPJH on every summary row and HL record. It returns one
 * SingleCmdMemento whose undo writes the saved values back.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.清空品牌名称")]
    public class 清空品牌名称 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            // Both snapshots pair each object with its three values, taken before blanking, so
            // undo can write them back onto the same objects.
            var oldList = ClhzModel.ListItem.ConvertAll(f => new { f, PPJ = f.PPJ, PPJT = f.PPJT, PPJH = f.PPJH });
            var oldHL = ClhzModel.HLItems.ConvertAll(f => new { f, PPJ = f.PPJ, PPJT = f.PPJT, PPJH = f.PPJH });
            // All three brand fields are blanked on both lists.
            ClhzModel.ListItem.ForEach(f => { f.PPJ = f.PPJT = f.PPJH = ""; });
            ClhzModel.HLItems.ForEach(f => { f.PPJ = f.PPJT = f.PPJH = ""; });
            SingleCmdMemento m = new SingleCmdMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                // Redo reruns the command, which takes fresh snapshots and builds a new memento.
                e.Data = m.Command.PerformAction(e.Workspace);

            };
            m.Text = Text;
            // Undo resets the record structs, then restores every row's saved brand fields.
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ClhzModel.ResetAllRecordStructs();
                oldList.ForEach(o => { o.f.PPJ = o.PPJ; o.f.PPJT = o.PPJT; o.f.PPJH = o.PPJH; });
                
                oldHL.ForEach(o => { o.f.PPJ = o.PPJ; o.f.PPJT = o.PPJT; o.f.PPJH = o.PPJH; });
            };
            m.Tag = 0;
            return m;
        }

    }
}
