/*
 * A Windows Forms dialog built on a document workspace reference, a three-column cxTreeList, a
 * popup container holding a TreeView, and a long-keyed GcCatalog dictionary. Its nested
 * ReportTreeNode lists children of its own type, so its instances can form a tree of any depth.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Helps;
using RaldaZa.UIControl;
using RaldaZa.Utility;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Path = System.IO.Path;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
	public class CorresTZ : Form
	{
		private class ReportTreeNode
		{
			private long bookmarkIndex;

			private GcProp prop;

			private GcCatalog item;

			private List<ReportTreeNode> children;

			private string spec;

			private string name;

			/// <summary>
			/// An auto-property with its own storage, so it and the item field can hold separate
			/// values.
			/// </summary>
			public GcCatalog Catalog
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}
		}

		private IDocumentWorkspace _Workspace;

		/// <summary>
		/// Created along with the form, so it is non-null unless a caller replaces it.
		/// </summary>
		public GenAndSetMementoMonitor mtlist = new GenAndSetMementoMonitor();

		private Dictionary<long, GcCatalog> caglosincludedict;

		private IContainer components;

		private cxTreeList treeList1;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private Button btnCancel;

		private Button btnOk;

		private PopupContainerControl popupContainerControl1;

		public TreeView treeProjectTypes;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_xmyt;

		private class CodeNamePair
		{
			private string _code;

			private string _name;
		}
	}
}
