using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using App.CatalogCommands;

namespace ImportActions
{
    /// <summary>
    /// 导入合并工程
    /// </summary>
    [Cmd("目录.导入(合并)工程")]
    internal class MergeProjectCommand : CatalogCommand
    {
        /// <summary>
        /// Asks for a project file and adds a copy of each of its single projects (单项工程) after the
        /// ones of this project; nothing on cancel.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var dialog = new OpenFileDialog { Filter = "*" + FileExtension.Document_Ex + "|*" + FileExtension.Document_Ex };
            if (dialog.ShowDialog(workspace.GetWindow()) != DialogResult.OK)
                return null;
            Document source = DocumentUtils.Load(dialog.FileName);
            foreach (Dxgc dxgc in source.Catalogs)
            {
                var copy = (GcCatalog)dxgc.DeepClone();
                workspace.Document.Add(copy);
                copy.ChangeDocument(workspace.Document, DocumentChange.ChangeOwner, copy.LX);
            }
            CatalogsChanged(workspace);
            return null;
        }
    }
}
