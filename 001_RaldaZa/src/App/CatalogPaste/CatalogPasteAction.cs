using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.CatalogPaste
{
	/// <summary>
	/// 目录.粘贴
	/// </summary>
	[Cmd("目录.粘贴")]
	internal class CatalogPasteAction : CatalogCommand
	{
		/// <summary>
		/// Puts a new copy of the catalog last copied or cut into the project: as the last child of
		/// the active catalog when it holds catalogs of that kind, else right after the active catalog
		/// when that is of the same kind. Like a catalog GcCatalog.Add makes, the pasted one is tied to
		/// the project (ChangeDocument); it becomes the active catalog.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GcCatalog catalog = GetCatalog(workspace);
			GcCatalog parent = GetParentCatalog(workspace, catalog);
			if (CopiedCatalog == null)
				return null;
			GcCatalog pasted = (GcCatalog)CopiedCatalog.DeepClone();
			// Tied to the project before it is put in, as GcCatalog.NewItem does: the list it goes into is then
			// its owner, so its Parent is the catalog above it.
			pasted.ChangeDocument(workspace.Document, DocumentChange.ChangeOwner, pasted.LX);
			if (catalog.GetItemType() == pasted.GetType())
				catalog.Add(pasted);
			else if (catalog.GetType() == pasted.GetType() && parent != null)
				InsertCatalog(parent, pasted, parent.GetCatalogs().IndexOf(catalog) + 1);
			else
				return null;
			pasted.AfterPaste();
			return AddedCatalog(workspace, pasted);
		}
	}
}
