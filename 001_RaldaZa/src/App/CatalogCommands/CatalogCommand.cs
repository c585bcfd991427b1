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
		/// Takes the catalog out of the catalog above it, which becomes the active one; the main
		/// project (总工程) has none and stays.
		/// </summary>
		protected static void RemoveCatalog(IDocumentWorkspace workspace, GcCatalog catalog)
		{
			GcCatalog parent = GetParentCatalog(workspace, catalog);
			if (parent == null)
				return;
			parent.GetCatalogs().Remove(catalog);
			workspace.ActiveCatalog = parent;
			CatalogsChanged(workspace);
		}

		/// <summary>
		/// Expands (Element.Expanded) the document's catalogs for which expand is true and folds the
		/// others, then refreshes the catalog's nodes.
		/// </summary>
		protected static void ExpandCatalogs(IDocumentWorkspace workspace, Func<GcCatalog, bool> expand)
		{
			Document document = workspace.Document;
			document.Expanded = expand(document);
			document.ForEachDescendants(catalog => catalog.Expanded = expand(catalog));
			workspace.RefreshNodes();
		}

		/// <summary>
		/// The catalog tree changed: the document counts as changed and unsaved (Dirty, which 工程.关闭全部 asks
		/// about; the commands return no record, so the runner does not mark it); its nodes are shown again,
		/// and so is the active view (a page of the whole project, as 材料汇总, holds the catalogs' items too).
		/// </summary>
		protected static void CatalogsChanged(IDocumentWorkspace workspace)
		{
			workspace.Document.DirtyFlags.DocDataChanged = true;
			workspace.Document.DirtyFlags.Dirty = true;
			workspace.RefreshActiveExpansionView();
		}
	}
}
