namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The workspace's grids the 材料汇总 jobs show again: 表格清单 (txtBLTQD), 预算材料汇总 (txtYsClhzb), 主要材料汇总 (txtZYCLHZB).
    /// </summary>
    public class EditorView
    {
        public EditorView(IDocumentWorkspace workspace)
        {
            this.txtBLTQD = new EditorGrid(workspace);
            this.txtYsClhzb = new EditorGrid(workspace);
            this.txtZYCLHZB = new EditorGrid(workspace);
        }

        public EditorGrid txtBLTQD { get; private set; }

        public EditorGrid txtYsClhzb { get; private set; }

        public EditorGrid txtZYCLHZB { get; private set; }
    }
}
