/*
 * A Windows Forms dialog over a Document and a document workspace. It shows two cxTreeLists with
 * DevExpress popup editors, three TreeViews, a tool strip and buttons. Its lookup state sits in
 * collections: editor settings keyed by object, a string-to-string map, a string-to-GcProp-list
 * map, a list of GcCatalog entries and a list of strings. The nested CodeItem holds a code and a
 * name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Path = System.IO.Path;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
	public class ExportYJBAForm : Form
	{
		private class CodeItem
		{
			private string _code;

			private string _name;

			/// <summary>
			/// An auto-property with its own storage, so assigning Code leaves _code unchanged.
			/// </summary>
			internal string Code
			{
				get;
				set;
			}
		}

		private Document _Doc;

		private IDocumentWorkspace _ParentRw;

		/// <summary>
		/// Starts null, so it must be assigned before any member call on it, unlike the instance
		/// CorresTZ creates up front.
		/// </summary>
		public GenAndSetMementoMonitor mtlist = null;

		private Dictionary<object, EditorCfgItem> glosForXmLx = null;

		/// <summary>
		/// Because the field is readonly, the list reference is fixed once the object is
		/// constructed, but nodes can still be added to or removed from the list.
		/// </summary>
		private readonly List<TreeListNode> CheckNodeLst;

		private Dictionary<string, string> AllQyLbBBCM;

		private List<GcCatalog> includedDirectory;

		private List<string> permittedDirectory;

		/// <summary>
		/// Each string key holds one list of GcProp. A second Add with the same key throws, while
		/// the indexer replaces the list.
		/// </summary>
		private Dictionary<string, List<GcProp>> alldirpros;

		private IContainer components;

		private Panel panelMain;

		private cxTreeList treeList1;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_DiQuLb;

		private RepositoryItemTextEdit repositoryItemTextEdit1;

		private PopupContainerControl popupContainerControl_QylxtClick;

		public TreeView tvArea;

		private PopupContainerControl popupContainerControl_JsdwDbClick;

		public TreeView projectTree;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit_XmYt;

		private Button btnExcelExport;

		private cxTreeList treeList4;

		private Panel panel1;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;

		private PopupContainerControl popupContainerControl1;

		public TreeView treeTemplate;

		private Button button1;

		private ToolStrip toolStrip1;

		private ToolStripButton ToolStripButton1;

		private ToolStripSeparator ToolStripSeparator1;

		private ToolStripButton ToolStripButton2;

		private ToolStripButton ToolStripButton3;

		private ToolStripSeparator ToolStripSeparator2;

		public ImageList imgList1;
        private Label label3;
        private Label label1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton1;
	}
}
