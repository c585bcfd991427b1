using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	/// <summary>
	/// The project's catalogs (单项, 单位 Dwgc, 分项 Fxgc ...) as the XML catalog model the batch settings
	/// (BatchSetCsForm) read: one myCatalog element (name, level from 1 under the main project) per
	/// catalog, each catalog's Element pointing at its node. SaveCatalog takes the catalogs whose
	/// elements were removed out of the project.
	/// </summary>
	public class CatalogXmlMode
	{
		private static readonly ConditionalWeakTable<IDocumentWorkspace, CatalogXmlMode> modes = new ConditionalWeakTable<IDocumentWorkspace, CatalogXmlMode>();

		private readonly Dictionary<XmlElement, GcCatalog> catalogs = new Dictionary<XmlElement, GcCatalog>();

		private readonly GcCatalog document;

		public CatalogXmlMode(GcCatalog document)
		{
			this.document = document;
			Catalogs = new XmlDocument().CreateElement("Catalogs");
			Add(Catalogs, document, 1);
		}

		/// <summary>
		/// The XML view of the workspace's project, made anew when the project is another one.
		/// </summary>
		public static CatalogXmlMode Of(IDocumentWorkspace workspace)
		{
			CatalogXmlMode mode;
			if (!modes.TryGetValue(workspace, out mode) || mode.document != workspace.Document)
			{
				modes.Remove(workspace);
				mode = new CatalogXmlMode(workspace.Document);
				modes.Add(workspace, mode);
			}
			return mode;
		}

		public XmlElement Catalogs { get; private set; }

		private void Add(XmlElement parent, GcCatalog catalog, int level)
		{
			foreach (GcCatalog child in catalog.GetCatalogs())
			{
				XmlElement element = parent.OwnerDocument.CreateElement("myCatalog");
				element.SetAttribute("name", child.Name);
				element.SetAttribute("level", level.ToString());
				parent.AppendChild(element);
				child.Element = element;
				catalogs[element] = child;
				Add(element, child, level + 1);
			}
		}

		/// <summary>
		/// The project's catalog of a myCatalog element.
		/// </summary>
		public GcCatalog CatalogOf(XmlElement element)
		{
			return catalogs[element];
		}

		/// <summary>
		/// The undo record the batch settings register before they remove catalogs; the command hands it
		/// to the workspace's runner, which keeps it as the step 工程.撤销 takes back.
		/// </summary>
		public void AddHistoryMemento(IHistoryMemento memento)
		{
			LastMemento = memento;
		}

		public IHistoryMemento LastMemento { get; private set; }

		/// <summary>
		/// Takes every catalog whose element is no longer under its parent's element out of the
		/// catalog above it.
		/// </summary>
		public void Save()
		{
			Save(document);
		}

		/// <summary>
		/// Puts back into the catalog above it, at its element's place, every catalog whose element is
		/// again under its parent's element (the undo of Save).
		/// </summary>
		public void Restore()
		{
			Restore(document, Catalogs);
		}

		private void Restore(GcCatalog parent, XmlElement parentElement)
		{
			IGcCatalogList list = parent.GetCatalogs();
			int index = 0;
			foreach (XmlElement element in parentElement.SelectNodes("myCatalog"))
			{
				GcCatalog child = catalogs[element];
				if (!list.Contains(child))
				{
					list.Insert(index, child);
					child.SetOwner(list);
				}
				index = list.IndexOf(child) + 1;
				Restore(child, element);
			}
		}

		private static void Save(GcCatalog parent)
		{
			IGcCatalogList list = parent.GetCatalogs();
			for (int i = list.Count - 1; i >= 0; i--)
			{
				GcCatalog child = list[i];
				if (child.Element != null && parent.Element != null && child.Element.ParentNode != parent.Element
					|| child.Element != null && parent.Element == null && child.Element.ParentNode == null)
					list.Remove(child);
				else
					Save(child);
			}
		}
	}

	/// <summary>
	/// The workspace members the batch settings call, over the project's CatalogXmlMode.
	/// </summary>
	public static class CatalogXmlWorkspace
	{
		public static CatalogXmlMode PricingMode(this IDocumentWorkspace workspace)
		{
			return CatalogXmlMode.Of(workspace);
		}

		/// <summary>
		/// A catalog's element changed (its ckstate): the project counts as changed.
		/// </summary>
		public static void Invalidated(this IDocumentWorkspace workspace, GcCatalog catalog, XmlElement element, object data)
		{
			workspace.Document.DirtyFlags.Dirty = true;
		}

		public static void SaveCatalog(this IDocumentWorkspace workspace)
		{
			CatalogXmlMode.Of(workspace).Save();
		}

		/// <summary>
		/// Shows the workspace's catalogs again after the batch change.
		/// </summary>
		public static void UpdateWorkSpace(this IDocumentWorkspace workspace, object state)
		{
			workspace.Document.DirtyFlags.DocDataChanged = true;
			workspace.Document.DirtyFlags.Dirty = true;
			workspace.RefreshNodes();
		}

		/// <summary>
		/// What the record holds to show again: the record itself.
		/// </summary>
		public static object GetState(this IHistoryMemento memento)
		{
			return memento;
		}
	}

	/// <summary>
	/// 撤销删除目录: the undo record of the batch settings; it keeps the catalog elements select takes
	/// (with their places) and, undone, puts back those removed and their catalogs into the project.
	/// </summary>
	public class 撤销删除目录 : SingleCmdMemento
	{
		public 撤销删除目录(XmlElement root, Func<XmlElement, bool> select, Func<XmlElement, bool> font, Func<XmlElement, bool> material, Func<XmlElement, bool> machine)
		{
			var kept = new List<Tuple<XmlElement, XmlNode, XmlNode>>();
			foreach (XmlElement element in root.SelectNodes(".//*"))
				if (select(element))
					kept.Add(Tuple.Create(element, element.ParentNode, element.NextSibling));
			UndoAction = (workspace, h) =>
			{
				// Later places first, so the sibling each element went before is back already.
				for (int i = kept.Count - 1; i >= 0; i--)
					if (kept[i].Item1.ParentNode == null)
						kept[i].Item2.InsertBefore(kept[i].Item1, kept[i].Item3);
				workspace.PricingMode().Restore();
				workspace.UpdateWorkSpace(h);
			};
		}
	}

	/// <summary>
	/// Modal questions of the workspace forms.
	/// </summary>
	public static class Modal
	{
		public static DialogResult IfConfirm(string text, IWin32Window owner)
		{
			return MessageBox.Show(owner, text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}
	}

	/// <summary>
	/// XML helpers of the catalog forms.
	/// </summary>
	public static class MyXml
	{
		/// <summary>
		/// The element children of an element; null when it has none.
		/// </summary>
		public static XmlElement[] GetChildElements(XmlElement element)
		{
			var list = new List<XmlElement>();
			foreach (XmlNode node in element.ChildNodes)
				if (node is XmlElement)
					list.Add((XmlElement)node);
			return list.Count == 0 ? null : list.ToArray();
		}
	}
}
