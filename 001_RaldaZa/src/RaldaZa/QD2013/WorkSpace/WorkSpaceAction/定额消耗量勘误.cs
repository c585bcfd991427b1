using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// The action is registered under the command name in the Cmd attribute.
    /// </summary>
    [Cmd("定额消耗量勘误")]
    public class 定额消耗量勘误 : DocumentWorkspaceAction
    {
        /// <summary>
        /// Applies the consumption corrections (定额勘误清单映射) to the project's rations: each
        /// correction file is read and checked against the project (DekwHelper), and the user is
        /// told how many substitutions were corrected. The corrections are one step of the history
        /// (undo gives the lines their consumption back) and the project is calculated after them.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var lines = RaldaZa.QD2013.WorkSpace.Units.NewDekwFile.GetRations(workspace.Document)
                .SelectMany(x => x.HLItems.Cast<HLItem>())
                .Select(h => new { Hl = h, h.SL, h.ReSourceId, h.XGBJ }).ToList();
            var helper = new RaldaZa.QD2013.WorkSpace.Units.DekwHelper(workspace);
            var items = new System.Collections.Generic.List<RaldaZa.QD2013.WorkSpace.Units.DekwItem>();
            foreach (RaldaZa.QD2013.WorkSpace.Units.DekwFile file in helper.DekwFiles ?? new System.Collections.Generic.List<RaldaZa.QD2013.WorkSpace.Units.DekwFile>())
            {
                file.PrepareData();
                helper.CheckDocument(file, items);
            }
            System.Windows.Forms.MessageBox.Show(items.Count == 0 ? "没有需要勘误的定额消耗量。" : "已勘误" + items.Count + "条定额消耗量。", "定额消耗量勘误");
            if (items.Count == 0)
                return null;
            workspace.Calcer.CalcProject(true);
            return new WorkspaceHistoryMemento(workspace, () =>
            {
                lines.ForEach(l => { l.Hl.SL = l.SL; l.Hl.ReSourceId = l.ReSourceId; l.Hl.XGBJ = l.XGBJ; });
                workspace.Calcer.CalcProject(true);
            });
        }
    }
}
