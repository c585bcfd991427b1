using System.Collections.Generic;
using System.Linq;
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
        /// ones of this project; nothing on cancel. Returns the command's record: its undo takes the
        /// copies out again (总工程 becomes the active catalog), its redo puts them back.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var dialog = new OpenFileDialog { Filter = "*" + FileExtension.Document_Ex + "|*" + FileExtension.Document_Ex };
            if (dialog.ShowDialog(workspace.GetWindow()) != DialogResult.OK)
                return null;
            Document source = DocumentUtils.Load(dialog.FileName);
            List<GcCatalog> copies = source.Catalogs.Select(dxgc => (GcCatalog)dxgc.DeepClone()).ToList();
            PutCopies(workspace, copies, true);
            SingleCmdMemento memento = new SingleCmdMemento();
            memento.UndoAction = (w, h) => PutCopies(w, copies, false);
            memento.RedoAction = (ref ApplyCommand e) => { PutCopies(e.Workspace, copies, true); e.Data = memento; };
            return memento;
        }

        private static void PutCopies(IDocumentWorkspace workspace, List<GcCatalog> copies, bool putIn)
        {
            foreach (GcCatalog copy in copies)
            {
                if (!putIn)
                {
                    workspace.Document.GetCatalogs().Remove(copy);
                    continue;
                }
                workspace.Document.Add(copy);
                copy.ChangeDocument(workspace.Document, DocumentChange.ChangeOwner, copy.LX);
            }
            if (!putIn)
                workspace.ActiveCatalog = workspace.Document;
            CatalogsChanged(workspace);
        }
    }
}
