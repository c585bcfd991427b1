using System;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace App.CatalogCommands
{
	/// <summary>
	/// 目录命令: a command of the project catalog (目录.*), run on the workspace's active catalog.
	/// </summary>
	internal abstract class CatalogCommand : DocumentWorkspaceAction
	{
		/// <summary>
		/// The catalog last copied or cut (目录.复制, 目录.剪切) that 目录.粘贴 puts in again; one for the
		/// whole program, so a catalog can be pasted into another open project.
		/// </summary>
		protected static GcCatalog CopiedCatalog;

		/// <summary>
		/// The catalog the command works on: the workspace's active catalog, else its document (总工程).
		/// </summary>
		protected static GcCatalog GetCatalog(IDocumentWorkspace workspace)
		{
			return workspace.ActiveCatalog ?? workspace.Document;
		}

		/// <summary>
		/// The catalog of the workspace's project that holds the given one among its child catalogs;
		/// null for the main project (总工程) and for a catalog not in the project.
		/// </summary>
		protected static GcCatalog GetParentCatalog(IDocumentWorkspace workspace, GcCatalog catalog)
		{
			GcCatalog document = workspace.Document;
			GcCatalog parent = document.Catalogs.Contains(catalog) ? document : null;
			document.ForEachDescendants(child => { if (child.Catalogs.Contains(catalog)) parent = child; });
			return parent;
		}

		/// <summary>
		/// Takes the catalog out of the catalog above it, which becomes the active one, and returns the
		/// undo record; the main project (总工程) has none and stays (null).
		/// </summary>
		protected static IHistoryMemento RemoveCatalog(IDocumentWorkspace workspace, GcCatalog catalog)
		{
			GcCatalog parent = GetParentCatalog(workspace, catalog);
			if (parent == null)
				return null;
			int index = parent.GetCatalogs().IndexOf(catalog);
			PutCatalog(workspace, parent, catalog, index, false);
			return CatalogMemento(parent, catalog, index, false);
		}

		/// <summary>
		/// A catalog the command put into the catalog above it becomes the active one, the tree changed;
		/// returns the undo record.
		/// </summary>
		protected static IHistoryMemento AddedCatalog(IDocumentWorkspace workspace, GcCatalog catalog)
		{
			workspace.ActiveCatalog = catalog;
			CatalogsChanged(workspace);
			GcCatalog parent = GetParentCatalog(workspace, catalog);
			return CatalogMemento(parent, catalog, parent.GetCatalogs().IndexOf(catalog), true);
		}

		/// <summary>
		/// Puts the catalog in at index of its parent's list, which owns it (GList.Insert sets no owner).
		/// </summary>
		protected static void InsertCatalog(GcCatalog parent, GcCatalog catalog, int index)
		{
			parent.GetCatalogs().Insert(index, catalog);
			catalog.SetOwner(parent.GetCatalogs());
		}

		/// <summary>
		/// A command's record (SingleCmdMemento): its undo takes the catalog added out of its parent's list,
		/// or puts the one taken out back at its index; its redo does the command's change again.
		/// </summary>
		private static IHistoryMemento CatalogMemento(GcCatalog parent, GcCatalog catalog, int index, bool added)
		{
			SingleCmdMemento memento = new SingleCmdMemento();
			memento.UndoAction = (workspace, h) => PutCatalog(workspace, parent, catalog, index, !added);
			memento.RedoAction = (ref ApplyCommand e) => { PutCatalog(e.Workspace, parent, catalog, index, added); e.Data = memento; };
			return memento;
		}

		/// <summary>
		/// Puts the catalog in at index of its parent's list (owned by the list) and makes it active, or
		/// takes it out and makes the parent active.
		/// </summary>
		private static void PutCatalog(IDocumentWorkspace workspace, GcCatalog parent, GcCatalog catalog, int index, bool putIn)
		{
			if (putIn)
				InsertCatalog(parent, catalog, index);
			else
				parent.GetCatalogs().Remove(catalog);
			workspace.ActiveCatalog = putIn ? catalog : parent;
			CatalogsChanged(workspace);
		}

		/// <summary>
		/// Expands (Element.Expanded) the document's catalogs for which expand is true and folds the
		/// others, then refreshes the catalog's nodes. An active catalog folded out of sight hands its
		/// place to the highest folded catalog above it, as a tree moves its focus off a node it folds
		/// (focusing the hidden node would open its branch again).
		/// </summary>
		protected static void ExpandCatalogs(IDocumentWorkspace workspace, Func<GcCatalog, bool> expand)
		{
			Document document = workspace.Document;
			document.Expanded = expand(document);
			document.ForEachDescendants(catalog => catalog.Expanded = expand(catalog));
			GcCatalog shown = null;
			for (GcCatalog above = GetParentCatalog(workspace, GetCatalog(workspace)); above != null; above = GetParentCatalog(workspace, above))
				if (!above.Expanded)
					shown = above;
			if (shown != null)
				workspace.ActiveCatalog = shown;
			workspace.RefreshNodes();
		}

		/// <summary>
		/// The catalog tree changed: the document counts as changed and unsaved (Dirty, which 工程.关闭全部 asks
		/// about; the runner marks it too when a command returns its record); its nodes are shown again,
		/// and so is the active view (a page of the whole project, as 材料汇总, holds the catalogs' items too).
		/// </summary>
		internal static void CatalogsChanged(IDocumentWorkspace workspace)
		{
			workspace.Document.DirtyFlags.DocDataChanged = true;
			workspace.Document.DirtyFlags.Dirty = true;
			workspace.RefreshActiveExpansionView();
		}
	}
}
