/*
 * Declares the state of a Windows Forms dialog: the document and workspace it works against,
 * lookup tables and lists built from catalog and property data, three separate lists of upload
 * file records, and the controls on it, including two tree lists, popup tree views for picking
 * values, a tab control, three attachment grids and three open-file dialogs.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
	public class ExportYJBAForm1 : Form
	{
		private Document document;

		private IDocumentWorkspace documentWorkspace;

		/// <summary>
		/// Public, unlike most fields, so code outside the form can read or replace it.
		/// </summary>
		public GenAndSetMementoMonitor mtlist;

		/// <summary>
		/// Keyed by object, so lookups use each key's own equality rather than string comparison.
		/// </summary>
		private Dictionary<object, EditorCfgItem> editorConfigs;

		/// <summary>
		/// Readonly fixes the list instance for the form's lifetime, though its contents can still
		/// be added to or cleared.
		/// </summary>
		private readonly List<TreeListNode> nodeList = new List<TreeListNode>();

		/// <summary>
		/// Created empty at construction, so lookups and adds need no null check before first use.
		/// </summary>
		private Dictionary<string, string> valueMap = new Dictionary<string, string>();

		private List<GcCatalog> catalogs = new List<GcCatalog>();

		private List<string> nameList = new List<string>();

		/// <summary>
		/// One string key maps to a whole list, so several GcProp items can share a key; indexing a
		/// missing key throws, while TryGetValue does not.
		/// </summary>
		private Dictionary<string, List<GcProp>> propsByKey = new Dictionary<string, List<GcProp>>();

		/// <summary>
		/// Three separate lists, so records added to one never show in the others.
		/// </summary>
		private List<UploadFileInfo> uploadFiles1 = new List<UploadFileInfo>();

		private List<UploadFileInfo> uploadFiles2 = new List<UploadFileInfo>();

		private List<UploadFileInfo> uploadFiles3 = new List<UploadFileInfo>();

		private string workPath;

		private string workName;

		/// <summary>
		/// Static, so every instance of this form shares one helper.
		/// </summary>
		private static GcPropEditorConfigHelper editorConfigHelper = new GcPropEditorConfigHelper();

		private IContainer components;

		private cxTreeList propTree;

		private TreeListColumn propTreeColumn1;

		private TreeListColumn propTreeColumn2;

		private TreeListColumn propTreeColumn3;

		private RepositoryItemPopupContainerEdit areaPopupEdit;

		private RepositoryItemTextEdit textEdit;

		private PopupContainerControl areaPopup;

		public TreeView tvArea;

		private PopupContainerControl xmytPopup;

		public TreeView tvXmyt;

		private RepositoryItemPopupContainerEdit xmytPopupEdit;

		private Button confirmButton;

		private cxTreeList mbTree;

		private Panel mbPanel;

		private TreeListColumn mbColumn1;

		private TreeListColumn mbColumn2;

		private RepositoryItemPopupContainerEdit mbPopupEdit;

		private PopupContainerControl mbPopup;

		public TreeView tvMbMc;

		private Button mbOkButton;

		public ImageList imgList1;

		private Label label1;

		private Label label2;

		private Panel topPanel;

		private Panel mainPanel;

		private TabControl tabControl;

		private TabPage propTabPage;

		private ToolStrip toolStrip;

		private ToolStripButton toolButton1;

		private ToolStripSeparator separator1;

		private ToolStripButton toolButton2;

		private ToolStripSeparator separator2;

		private ToolStripButton toolButton3;

		private ToolStripSeparator separator3;

		private ToolStripButton toolButton4;

		private TabPage attachTabPage1;

		private Panel attachPanel1;

		private Label attachLabel1;

		private Button button1A;

		private Button button1B;

		private DataGridView attachGrid1;

		private DataGridViewTextBoxColumn pathColumn1;

		private DataGridViewButtonColumn openColumn1;

		private TabPage attachTabPage2;

		private Button addButton2;

		private DataGridView attachGrid2;

		private DataGridViewTextBoxColumn pathColumn2;

		private DataGridViewButtonColumn openColumn2;

		private TabPage attachTabPage3;

		private Button addButton3;

		private DataGridView attachGrid3;

		private DataGridViewTextBoxColumn pathColumn3;

		private DataGridViewButtonColumn openColumn3;

		/// <summary>
		/// Separate instances, so each dialog keeps its own settings and selected file name.
		/// </summary>
		private OpenFileDialog openFileDialog1;

		private OpenFileDialog openFileDialog2;

		private OpenFileDialog openFileDialog3;

		private Button extraButton1;

		private Button extraButton2;

		private Button extraButton3;

		private Label extraLabel1;

		private Label extraLabel2;
	}
}
