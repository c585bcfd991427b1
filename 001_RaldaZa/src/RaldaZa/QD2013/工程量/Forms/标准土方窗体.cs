/*
 * Builds a window that lists earthwork items in one tree list, with a ration tree list docked
 * below it and a label across the top naming the fee type. The constructor stores the form in a
 * static field before its controls are built, and closing the form clears that field and saves the
 * bindings for the current workspace. Both navigation managers are created on first access. The
 * header text depends on the specialty looked up for a fee type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Interface;
using RaldaZa.QD2013.工程量.Controls;
using System.Drawing.Design;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.DataProcess;


namespace RaldaZa.QD2013.工程量.Forms
{
    public partial class 标准土方窗体 : Form
    {
        /// <summary>
        /// Holds the form most recently constructed, since the constructor overwrites it. The
        /// closing handler sets it back to null, so other code in the assembly sees null once the
        /// form closes.
        /// </summary>
        internal static 标准土方窗体 instance;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        public RaldaZa.UIControl.cxTreeList tlTfItem;
        public RaldaZa.UIControl.cxTreeList tlDeItems;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private Panel panel4;
        private Label 显示定额专业类型Label;
        private Label label2;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private Panel panel5;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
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
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListColumn treeListColumn18;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private RepositoryItemComboBox repositoryItemComboBox4;
        private RepositoryItemComboBox repositoryItemComboBox5;
        private TreeListColumn treeListColumn19;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private RepositoryItemComboBox repositoryItemComboBox6;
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

        public 标准土方窗体()
        {
            // This runs before InitializeComponent, so the static reference already points at this
            // form while its controls are being created.
            instance = this;
            InitializeComponent();
        }

        private ListingNavigationManager listingNavigationManager;
        public ListingNavigationManager ListingNavigationManager
        {
            get
            {
                // The manager is created on the first read and reused on later reads, so all
                // callers get the same instance for this form.
                if (listingNavigationManager == null)
                {
                    listingNavigationManager = new ListingNavigationManager();
                }
                return listingNavigationManager;
            }
        }

        private RationNavigationManager rationNavigationManager;
        public RationNavigationManager RationNavigationManager
        {
            get
            {
                // The manager is created lazily in the same way, so every reader gets one shared
                // instance per form.
                if (rationNavigationManager == null)
                {
                    rationNavigationManager = new RationNavigationManager();
                }
                return rationNavigationManager;
            }
        }

        //存储历史对象
        private List<IMemento> mementos;
        private IDocumentWorkspace workspace;
        /// <summary>
        /// This stays null until a caller assigns it. The closing handler passes whatever it holds
        /// to TfPropertyBind.SaveBinding.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
        private XmList xmList;
        private XmZjfs zjfs;
        public bool RemoveXm = false;

        /// <summary>
        /// 当前的分部子目
        /// </summary>
        private XmItem currentXmItem;
        public XmZjfs Zjfs
        {
            get { return zjfs; }
            set { zjfs = value; }
        }

        /// <summary>
        /// 显示当前费用类型名称
        /// </summary>
        private void 显示费用类型名称(string type)
        {
            // Only the specialty "土建工程" adds the type to the header. For a type "A" that maps to
            // it, the label reads "标准土方工程(A取费)". Any other specialty, including a null one, falls
            // to the default text.
            string 专业 = StandardTfFormManager.GetSpecialty(type);
            switch (专业)
            {
                case "土建工程":
                    显示定额专业类型Label.Text = "标准土方工程(" + type + "取费)";
                    break;
                default:
                    显示定额专业类型Label.Text = "标准土方工程";
                    break;
            }
        }

        private void 标准土方窗体_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This clears the static reference before the bindings are saved, so a save that fails
            // still leaves the field null.
            if (instance != null)
                instance = null;

            // This runs on every close, and the literal 2 is passed through unchanged.
            TfPropertyBind.SaveBinding(Workspace, 2);
        }

        /// <summary>
        /// Docking follows the order controls are added, where the control added last docks first.
        /// So panel2 takes the bottom 220 pixels before panel1 fills what remains, and panel4 takes
        /// the top 30 pixels before panel3 fills the rest. Inside panel5, label2 sits above
        /// toolStrip2, which sits above tlDeItems. Layout is suspended while this runs and is
        /// resumed without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.显示定额专业类型Label = new Label();
            this.label2 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.toolStrip2 = new ToolStrip();
            this.tlTfItem = new RaldaZa.UIControl.cxTreeList();
            this.tlDeItems = new RaldaZa.UIControl.cxTreeList();
            this.SuspendLayout();
            // panel4: the title naming the fee type
            this.显示定额专业类型Label.AutoSize = true;
            this.显示定额专业类型Label.Location = new System.Drawing.Point(8, 8);
            this.显示定额专业类型Label.Name = "显示定额专业类型Label";
            this.显示定额专业类型Label.Text = "标准土方工程";
            this.panel4.Controls.Add(this.显示定额专业类型Label);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 30;
            this.panel4.Name = "panel4";
            // panel1: the earthwork items
            this.tlTfItem.Dock = DockStyle.Fill;
            this.tlTfItem.Name = "tlTfItem";
            this.toolStrip1.Dock = DockStyle.Top;
            this.toolStrip1.Name = "toolStrip1";
            this.panel1.Controls.Add(this.tlTfItem);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // panel2: the rations of the focused item
            this.label2.Dock = DockStyle.Top;
            this.label2.Name = "label2";
            this.label2.Text = "定额";
            this.tlDeItems.Dock = DockStyle.Fill;
            this.tlDeItems.Name = "tlDeItems";
            this.toolStrip2.Dock = DockStyle.Top;
            this.toolStrip2.Name = "toolStrip2";
            this.panel5.Controls.Add(this.tlDeItems);
            this.panel5.Controls.Add(this.toolStrip2);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Height = 220;
            this.panel2.Name = "panel2";
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 标准土方窗体
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel4);
            this.Name = "标准土方窗体";
            this.Text = "标准土方";
            this.FormClosing += new FormClosingEventHandler(this.标准土方窗体_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
