/*
 * Declares three material forms as field sets with a few public members. frmPatchSet holds
 * material lists, load and update flags, undo states and its controls. 提取定额主材设备Form holds items
 * grouped by bill item. 运距设置Form holds the materials that take a distance. Callers exchange data
 * through Workspace, AllItems, IsChangeGs, IsNeedCal and ZcSelIdx.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Forms.ZaiLiaoInput;
using RaldaZa.QD2013.Forms;
using RaldaZa.QD2013;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Forms.Tools;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// Form for batch-setting and summarizing prefabricated building materials. The
    /// designer-generated controls below are declared only as fields here.
    /// </summary>
    public class frmPatchSet : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// This field and the public Workspace property are separate storage, so assigning one does
        /// not change the other.
        /// </summary>
        private IDocumentWorkspace workspace;
        /// <summary>
        /// The materials this form works on, held as ZpsClItem entries.
        /// </summary>
        private List<ZpsClItem> zpsClItems;
        /// <summary>
        /// Flag kept alongside isDataLoaded and isUpdating to track the form's loading and refresh
        /// state.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// A list of GSJDItem entries, kept apart from the ZpsClItem list; the two lists share no
        /// element type.
        /// </summary>
        private List<GSJDItem> gsjdItems;
        /// <summary>
        /// isLoading, isDataLoaded and isUpdating all start false, as bool fields do.
        /// </summary>
        private bool isDataLoaded;
        private bool isUpdating;
        /// <summary>
        /// Starts null, so any code that reads it must allow for there being no current item.
        /// </summary>
        private ZpsClItem currentItem;
        /// <summary>
        /// Undo states collected by the form, held as a list of IMemento.
        /// </summary>
        private List<IMemento> mementos;
        /// <summary>
        /// Public field that callers can read after the form closes.
        /// </summary>
        public bool IsChangeGs;
        /// <summary>
        /// Holds an ElementType value, starting at that type's default.
        /// </summary>
        private ElementType elementType;
        /// <summary>
        /// Starts false, like the other flags.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Starts null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The controls below carry designer numbering, so their roles come from their layout and
        /// event wiring, not from their names.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button1;
        private Label label1;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox textBox2;
        private TextBox textBox3;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private TextBox textBox4;
        private TextBox textBox5;
        private Button button2;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private GroupBox groupBox1;
        private Button button3;
        private TextBox textBox6;
        private Label label10;
        private GroupBox groupBox2;
        /// <summary>
        /// WinForms radio buttons exclude each other only within one parent container, so which of
        /// these buttons form a group depends on the box each one is added to.
        /// </summary>
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private GroupBox groupBox3;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private Button button4;
        private CheckBox checkBox1;
        private GroupBox groupBox4;
        private RadioButton radioButton11;
        private RadioButton radioButton12;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        /// <summary>
        /// DevExpress TreeList bands group columns under shared headers. Bands 1 to 46 are declared
        /// here and bands 47 to 66 further down.
        /// </summary>
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand21;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand23;
        private TreeListBand treeListBand24;
        private TreeListBand treeListBand25;
        private TreeListBand treeListBand26;
        private TreeListBand treeListBand27;
        private TreeListBand treeListBand28;
        private TreeListBand treeListBand29;
        private TreeListBand treeListBand30;
        private TreeListBand treeListBand31;
        private TreeListBand treeListBand32;
        private TreeListBand treeListBand33;
        private TreeListBand treeListBand34;
        private TreeListBand treeListBand35;
        private TreeListBand treeListBand36;
        private TreeListBand treeListBand37;
        private TreeListBand treeListBand38;
        private TreeListBand treeListBand39;
        private TreeListBand treeListBand40;
        private TreeListBand treeListBand41;
        private TreeListBand treeListBand42;
        private TreeListBand treeListBand43;
        private TreeListBand treeListBand44;
        private TreeListBand treeListBand45;
        private TreeListBand treeListBand46;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        /// <summary>
        /// Same cxTreeList control type whose static NewMappingTable builds the ExcelValue table in
        /// ExcelConfig.
        /// </summary>
        private cxTreeList treeList1;
        /// <summary>
        /// Columns 1 to 23 are declared here and column 24 after the repository items.
        /// </summary>
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn23;
        /// <summary>
        /// Repository items are shared in-place editors: one item can serve several columns, so a
        /// change to its properties affects every column that uses it.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumn24;
        private GroupBox groupBox5;
        private Button button12;
        /// <summary>
        /// A DevExpress editor among the WinForms TextBoxes; its value is read through EditValue or
        /// Text.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private Label label11;
        private GroupBox groupBox6;
        private RadioButton radioButton13;
        private RadioButton radioButton14;
        private RadioButton radioButton15;
        private GroupBox groupBox7;
        private RadioButton radioButton16;
        private RadioButton radioButton17;
        private RadioButton radioButton18;
        private RadioButton radioButton19;
        private Panel panel4;
        private Button button13;
        private Button button14;
        private TreeListBand treeListBand47;
        private TreeListBand treeListBand48;
        private TreeListBand treeListBand49;
        private TreeListBand treeListBand50;
        private TreeListBand treeListBand51;
        private TreeListBand treeListBand52;
        private TreeListBand treeListBand53;
        private TreeListBand treeListBand54;
        private TreeListBand treeListBand55;
        private TreeListBand treeListBand56;
        private TreeListBand treeListBand57;
        private TreeListBand treeListBand58;
        private TreeListBand treeListBand59;
        private TreeListBand treeListBand60;
        private TreeListBand treeListBand61;
        private TreeListBand treeListBand62;
        private TreeListBand treeListBand63;
        private TreeListBand treeListBand64;
        private TreeListBand treeListBand65;
        private TreeListBand treeListBand66;

        /// <summary>
        /// Auto-property with its own backing store, distinct from the private workspace field.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// Settable flag that callers can read after the form closes.
        /// </summary>
        public bool IsNeedCal { get; set; }
    }

    /// <summary>
    /// Form for pulling main materials and equipment out of rate items.
    /// </summary>
    public class 提取定额主材设备Form : Form
    {
        /// <summary>
        /// Starts null.
        /// </summary>
        private IDocumentWorkspace workspace;
        /// <summary>
        /// Groups the HLItem entries by the XmItem they belong to. Each XmItem key appears at most
        /// once.
        /// </summary>
        private Dictionary<XmItem, List<HLItem>> xmHlItems;
        /// <summary>
        /// A flat list held apart from the grouped lists in xmHlItems. An HLItem can appear in
        /// both, and the code that fills them must keep them in step.
        /// </summary>
        private List<HLItem> hlItems;
        /// <summary>
        /// Index held by the form itself. ZcSelIdx below does not read it.
        /// </summary>
        private int selectedIndex;
        private IContainer components;
        private Panel panel1;
        private cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        /// <summary>
        /// Shows a popup container as an in-place cell editor.
        /// </summary>
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// A second check editor, separate from repositoryItemCheckEdit1, so each can be set up
        /// independently.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private Button button1;
        private Button button2;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private GroupBox groupBox2;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RepositoryItemComboBox repositoryItemComboBox2;
        /// <summary>
        /// Always returns 0, whatever selectedIndex holds.
        /// </summary>
        public int ZcSelIdx { get { return 0; } }
    }

    /// <summary>
    /// Form for setting transport distances on materials.
    /// </summary>
    public class 运距设置Form : Form
    {
        /// <summary>
        /// Starts null.
        /// </summary>
        private IDocumentWorkspace workspace;
        /// <summary>
        /// The materials the distances apply to, separate from the whole collection in allItems.
        /// </summary>
        private List<ZpsClItem> zpsClItems;
        /// <summary>
        /// Starts null and is a separate store from the AllItems property.
        /// </summary>
        private ZpsClList allItems;
        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label2;
        private TextBox textBox3;
        private Label label3;
        /// <summary>
        /// A single unbound check box; its state reaches nothing until code reads Checked.
        /// </summary>
        private CheckBox checkBox1;
        private Button button1;
        private Button button2;

        /// <summary>
        /// Auto-property with its own backing store, distinct from the private allItems field.
        /// </summary>
        public ZpsClList AllItems { get; set; }
    }
}
