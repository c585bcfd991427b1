using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    /// <summary>
    /// 目录.批量清空工程信息: the catalogs ticked in 批量清空工程信息 (BatchDeleteCatalog), each
    /// confirmed, lose their 工程特征 and 概况 information; single and unit projects are given the
    /// type items of the user's project settings.
    /// </summary>
    [Cmd("目录.批量清空工程信息")]
    internal sealed class BatchDeleteCatalogAction : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (workspace.Document == null)
                return null;
            using (var form = new BatchDeleteCatalog(workspace))
            {
                form.ShowDialog(workspace.GetWindow());
            }
            return null;
        }
    }
}
