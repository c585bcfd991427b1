/*
 * Declares four windows: bill classification, bill merge, bill check and a catalog-generation
 * wizard. Each holds the document workspace it works on, its own working data, and its WinForms
 * and DevExpress controls. The properties are auto-properties marked NoInlining, which stops the
 * JIT from inlining their accessors, so every get or set stays a real call. Each auto-property has
 * its own hidden backing field, separate from any private field of a similar name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.DbService;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.QD2013.Commands;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.UIControl;
using RaldaZa.Utilities;
using RaldaZaApp;
using Microsoft.Win32;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// The classification window keeps its bill items (qdItems) and the memento records of its
    /// changes (mementos) beside the catalog tree, two radio options and a result list.
    /// </summary>
    public class 清单分类窗体 : Form
    {
        private IDocumentWorkspace workspace;

        private List<XmItem> qdItems;

        /// <summary>
        /// Workspace has its own backing field, so setting it leaves the private workspace field
        /// unchanged, and the reverse holds too; code must read the same one it writes.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public List<XmItem> QdItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Each IMemento here can put back a change through UndoIt.
        /// </summary>
        private List<IMemento> mementos;

        private IContainer components;

        private Panel bottomPanel;

        private Button okButton;

        private Button cancelButton;

        /// <summary>
        /// Public, so code outside the window can reach the catalog tree directly.
        /// </summary>
        public TreeView tvCatalogs;

        private Panel optionPanel;

        private RadioButton radioButton1;

        private RadioButton radioButton2;

        private Panel rightPanel;

        private Button actionButton;

        private GroupBox groupBox1;

        private ListView listView1;

        /// <summary>
        /// Static and internal, so there is one slot for the whole assembly, shared by every
        /// instance of the window rather than one per window.
        /// </summary>
        internal static 清单分类窗体 categoryFormInstance;
    }

    /// <summary>
    /// The merge window keeps its workspace and current item in public fields that any caller may
    /// assign directly, next to a splitter-divided tree list and five check boxes.
    /// </summary>
    public class 清单合并窗体 : Form
    {
        public IDocumentWorkspace Workspace;

        public XmItem CurXmItem;

        /// <summary>
        /// A get-only auto-property that can be set only by an initializer or constructor of this
        /// class; no other code can assign it.
        /// </summary>
        public XmList CurxXmList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private IContainer components;

        private Panel mainPanel;

        private GroupBox currentItemGroupBox;

        private Label label1;

        private Label label2;

        private GroupBox optionsGroupBox;

        private GroupBox listGroupBox;

        private cxSplitter splitter1;

        private Panel leftPanel;

        private Panel rightPanel;

        private cxTreeList treeList1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column2;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column3;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column4;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column5;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column6;

        /// <summary>
        /// A DevExpress repository item, an editor the tree list uses in its cells instead of a
        /// control placed on the form.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit1;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private CheckBox checkBox3;

        private CheckBox checkBox4;

        private CheckBox checkBox5;

        private ToolStrip toolStrip1;

        private ToolStripButton toolStripButton1;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton toolStripButton2;

        private ToolStripSeparator toolStripSeparator2;

        private Button okButton;

        private Button cancelButton;
    }

    /// <summary>
    /// The check window keeps a static instance slot shared by all its instances, and a result tree
    /// list with seven columns.
    /// </summary>
    public class 清单检查 : Form
    {
        private static 清单检查 instance;

        private IDocumentWorkspace workspace;

        /// <summary>
        /// This field is separate from the ParentView property's backing store; assigning one does
        /// not update the other.
        /// </summary>
        private BillQuantityForm parentView;

        public BillQuantityForm ParentView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Holds option values by name as plain objects, so a reader has to cast each value back to
        /// the type it was stored as.
        /// </summary>
        private Dictionary<string, object> checkOptions;

        /// <summary>
        /// Fxgc and Document are private and get-only, so only an initializer or constructor of
        /// this class can give them a value.
        /// </summary>
        private Fxgc Fxgc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private List<XmItem> problemItems;

        private bool checking;

        private Document Document
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private IContainer components;

        private Panel topPanel;

        private Button button1;

        private GroupBox itemsGroupBox;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private CheckBox checkBox3;

        private CheckBox checkBox4;

        private CheckBox checkBox5;

        private GroupBox rangeGroupBox;

        private CheckBox checkBox6;

        private CheckBox checkBox7;

        private Label label1;

        private RadioButton radioButton1;

        private RadioButton radioButton2;

        private RadioButton radioButton3;

        private RadioButton radioButton4;

        private GroupBox resultGroupBox;

        private cxTreeList resultTreeList;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column2;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column3;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column4;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column5;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column6;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column7;

        private Button button2;

        private Button button3;

        private CheckBox checkBox8;
    }

    /// <summary>
    /// The wizard keeps a loading flag, a step counter, the list it builds and the list's type,
    /// with two catalog trees and a tree list for the items.
    /// </summary>
    public class 生成目录向导窗体 : Form
    {
        private bool loading;

        private int step;

        private XmList xmList;

        private IDocumentWorkspace workspace;

        private XmListType xmListType;

        /// <summary>
        /// Readonly: only a field initializer or constructor can assign the list reference, though
        /// the list's contents can still change.
        /// </summary>
        private readonly List<XmItemPlus> itemPlusList;

        /// <summary>
        /// The private genFirstCatalog and the public GenFirstCatalog property each keep their own
        /// value.
        /// </summary>
        private Fxgc genFirstCatalog;

        public IDocumentWorkspace Workspace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public XmListType XmListType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public Fxgc GenFirstCatalog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        private IContainer components;

        private Panel leftPanel;

        private TreeView catalogTreeView;

        private Panel rightPanel;

        private Panel xmListPanel;

        /// <summary>
        /// Public, so outside code can reach the item tree list.
        /// </summary>
        public cxTreeList tlXmlist;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxEdit1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column1;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column2;

        private DevExpress.XtraTreeList.Columns.TreeListColumn column3;

        private Panel bottomPanel;

        private ToolStrip toolStrip1;

        private ToolStripButton toolStripButton1;

        private Button button1;

        private GroupBox groupBox1;

        private TreeView treeView2;

        private Button button2;

        private ToolStrip toolStrip2;

        private ToolStripButton toolStripButton2;

        private ToolStripLabel toolStripLabel1;

        private ToolStripButton toolStripButton3;

        private ToolStripButton toolStripButton4;

        private Button button3;

        private Button button4;

        private TextBox textBox1;

        private ToolStripButton toolStripButton5;

        private Button button5;
    }
}
