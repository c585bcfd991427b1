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
        /// told how many substitutions were corrected.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var helper = new RaldaZa.QD2013.WorkSpace.Units.DekwHelper(workspace);
            var items = new System.Collections.Generic.List<RaldaZa.QD2013.WorkSpace.Units.DekwItem>();
            foreach (RaldaZa.QD2013.WorkSpace.Units.DekwFile file in helper.DekwFiles ?? new System.Collections.Generic.List<RaldaZa.QD2013.WorkSpace.Units.DekwFile>())
            {
                file.PrepareData();
                helper.CheckDocument(file, items);
            }
            System.Windows.Forms.MessageBox.Show(items.Count == 0 ? "没有需要勘误的定额消耗量。" : "已勘误" + items.Count + "条定额消耗量。", "定额消耗量勘误");
            return null;
        }
    }
}
