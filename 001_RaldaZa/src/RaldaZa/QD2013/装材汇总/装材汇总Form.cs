/*
 * Shows the installation materials of the active unit as a tree and runs the page's own toolbar
 * commands as undoable workspace steps. Init links the tree to the workspace, builds the band
 * helper over the navigation tabs, records the page in Shown and fills the tree. It fills the tree
 * again whenever the workspace switches back to this view. RefreshData rebuilds every row from
 * ZpsClItems, which reads the active tab page's catalog through SingleItemToModel. The 标记 and 运距设置
 * commands capture old values first and hand PerformAction a Memento whose undo and redo both end
 * by rebuilding the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using System.Diagnostics;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.装材汇总
{
    public partial class 装材汇总Form : BaseDocumentExpansionView
    {
        /// <summary>
        /// Sits in pnlBottom, which InitializeComponent gives a height of 0, so the tabs take no
        /// room unless the panel is resized.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        /// <summary>
        /// Created in Init and null before it. OperatingTreeList checks for null, but
        /// ActiveCatalog, and through it ZpsClItems and RefreshData, read it directly and so need
        /// Init to have run.
        /// </summary>
        private ExpansionsBandHelper<XtraTabPage, XtraTabControl, IZcHzViewExpansion> bandHelper;
        private int lastMode;
        private bool? lastChecked;
        private bool? lastExpanded;
        private long lastTicks;
        private bool isLoading;
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        public System.Windows.Forms.Panel pnlBottom;
        private RaldaZa.UIControl.cxTreeList treeList1;
        private RaldaZa.UIControl.cxSplitter splitter1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn23;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn24;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn25;
        public System.Windows.Forms.Panel pnlClient;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn26;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn27;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.ToolStripButton toolStripButton15;
        private System.Windows.Forms.ToolStripButton toolStripButton16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn28;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn29;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn30;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn31;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn32;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn33;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn34;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn35;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn36;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand26;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand31;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand32;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand34;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand35;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand43;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButton17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton18;

        /// <summary>
        /// Collects, across every unit node from Catalogs, the lines whose ZzsfZp is true. Each
        /// unit is queried under its own GuidId first, then under each catalog GetAllCatalogs
        /// returns for it; a unit with two sub-catalogs gives three ids. For each id, the matching
        /// mbGs rows are added before the xmGs row. A new list is built on every read, and it is
        /// empty when there is no workspace or document.
        /// </summary>
        public List<ZpsClItem> AllZpsClList
        {
            get
            {
                List<ZpsClItem> res = new List<ZpsClItem>();
                Catalogs.ForEach(delegate(TreeListNode node) {
                    GcCatalog cata = this.SingleItemToModel<GcCatalog>(node);
                    // A catalog whose IsZbGc is true contributes nothing; the else branch only
                    // writes a debug message.
                    if (!cata.IsZbGc)
                    {
                        List<GcCatalog> cLst = FxgcServices.GetAllCatalogs(cata.GuidId);
                        List<string> CatIds = new List<string>();
                        CatIds.Add(cata.GuidId);
                        cLst.ForEach(delegate(GcCatalog gClg) {
                            CatIds.Add(gClg.GuidId);
                        });
                        CatIds.ForEach(delegate(string cid)
                        {
                            List<mbGs> mbGsLst = mbGsServices.GetDataByFxGcGuid(cid);
                            mbGsLst.ForEach(delegate(mbGs mbgs) {
                                if (mbgs.ZzsfZp == true)
                                {
                                    res.Add(new ZpsClItem() { guid = mbgs.GuidId, gzmc = mbgs.Gzmc, sl = mbgs.FGsFormula, dw = mbgs.Dw });
                                 }
                            });
                            // An id yields at most one xmGs, added after that id's mbGs rows. Its
                            // Sl becomes text through ToString in the current culture.
                            xmGs xm = this.DataProvider.GetXmGs(cid);
                            if (xm != null)
                            {
                                if (xm.ZzsfZp == true)
                                {
                                    res.Add(new ZpsClItem() { guid = xm.GuidId, gzmc = xm.Gzmc, sl = xm.Sl.ToString(), dw = xm.Dw });
                                }
                            }
                        });
                    }
                    else
                    {
                        Debug.WriteLine("是否可以走到这里？");
                    }
                });
                return res;
            }
        }

        /// <summary>
        /// The catalog of the active tab page's head. When that head carries no GcCatalog,
        /// SingleItemToModel falls back to the workspace's active catalog.
        /// </summary>
        public GcCatalog ActiveCatalog
        {
            get
            {
                return this.SingleItemToModel<GcCatalog>(bandHelper.ActivePageHead);
            }
        }

        /// <summary>
        /// Returns an empty list when no catalog is found, so RefreshData then shows an empty tree
        /// rather than failing.
        /// </summary>
        public List<ZpsClItem> ZpsClItems
        {
            get
            {
                if (ActiveCatalog == null)
                {
                    return new List<ZpsClItem>();
                }
                return ZpsClHelper.GetAllPropertyInfo<ZpsClItem>("2013", this.ActiveCatalog, DataProvider);
            }
        }

        /// <summary>
        /// Returns null before Init, with no active page, or when the page's first control is not a
        /// cxTreeList, so callers must check for null.
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get
            {
                if (bandHelper == null)
                {
                    return null;
                }
                if (bandHelper.ActivePage == null)
                {
                    return null;
                }
                return bandHelper.ActivePage.Controls[0] as cxTreeList;
            }
        }
        public bool IsChange { get; set; }

        /// <summary>
        /// Follows the uiZdzjWzfl check box, which InitializeComponent starts at false. A null
        /// EditValue also gives false through Convert.ToBoolean.
        /// </summary>
        public bool CanExport
        {
            get
            {
                return Convert.ToBoolean(uiZdzjWzfl.EditValue); ;
            }
        }

        private DevExpress.XtraEditors.CheckEdit uiZdzjWzfl;

        /// <summary>
        /// 套定额's choices on the toolbar: skip the pricing-analysis pass once (cleared after the run),
        /// and work with the bound price tables.
        /// </summary>
        public ToolStripButton chkSkipCirculate;

        public ToolStripButton chkbind;
        /// <summary>
        /// Created at the end of InitializeComponent, so it exists when Init hands it to the band
        /// helper.
        /// </summary>
        private PageViewControl<XtraTabPage, XtraTabControl> pageControl;

        public 装材汇总Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's controls: the toolbar (toolStrip1, a button per command, its Tag the command's
        /// name), the installation-material tree (treeList1 in pnlClient) and the navigation tabs
        /// (tabControl in pnlBottom).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.pnlClient = new Panel();
            this.pnlBottom = new Panel();
            this.treeList1 = new cxTreeList();
            this.tabControl = new XtraTabControl();
            this.uiZdzjWzfl = new DevExpress.XtraEditors.CheckEdit();
            ToolStripButton[] buttons = {
                this.toolStripButton1 = new ToolStripButton(), this.toolStripButton2 = new ToolStripButton(),
                this.toolStripButton3 = new ToolStripButton(), this.toolStripButton4 = new ToolStripButton(),
                this.toolStripButton5 = new ToolStripButton(), this.toolStripButton6 = new ToolStripButton(),
                this.toolStripButton7 = new ToolStripButton() };
            string[] commands = { "插入", "粘贴", "标记", "运距设置", "装材库", "套定额", "批量设置" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = "toolStripButton" + (i + 1);
                buttons[i].Text = commands[i];
                buttons[i].Tag = "装材汇总." + commands[i];
                buttons[i].Click += new EventHandler(this.DoActionClick);
            }
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(buttons);
            ToolStripButton updateButton = new ToolStripButton { Name = "toolStripButton8", Text = "更新装配数据", Tag = "装材汇总.更新装配数据" };
            updateButton.Click += new EventHandler(this.DoActionClick);
            this.toolStrip1.Items.Add(updateButton);
            this.chkSkipCirculate = new ToolStripButton { Name = "chkSkipCirculate", Text = "跳过计价分析", CheckOnClick = true };
            this.chkbind = new ToolStripButton { Name = "chkbind", Text = "按绑定", CheckOnClick = true };
            this.toolStrip1.Items.Add(this.chkSkipCirculate);
            this.toolStrip1.Items.Add(this.chkbind);
            this.toolStrip1.Dock = DockStyle.Top;
            this.uiZdzjWzfl.Name = "uiZdzjWzfl";
            this.uiZdzjWzfl.EditValue = false;
            this.treeList1.Name = "treeList1";
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.OptionsSelection.MultiSelect = true;
            // The focused row (clicked, reached by the keys, or the first one shown) is the selected row the
            // page's commands work on, unless it is among the rows selected already.
            this.treeList1.FocusedNodeChanged += (sender, e) =>
            {
                if (e.Node != null && !e.Node.Selected)
                    this.treeList1.quickSelectNode(e.Node);
            };
            this.treeList1.AddColumn("编码", "BH", 90, false);
            this.treeList1.AddColumn("名称", "CLMC", 160, false);
            this.treeList1.AddColumn("规格型号", "CLGG", 100, false);
            this.treeList1.AddColumn("单位", "CLDW", 45, false);
            this.treeList1.AddColumn("数量", "SL", 70, false);
            this.treeList1.AddColumn("单价", "DJ", 70, false);
            this.treeList1.AddColumn("标记", "MarkSymbol", 40, false);
            this.treeList1.AddColumn("运距", "YJ", 50, false);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Controls.Add(this.treeList1);
            this.tabControl.Name = "tabControl";
            this.tabControl.Dock = DockStyle.Fill;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 0;
            this.pnlBottom.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.toolStrip1);
            this.Text = "装材汇总";
            this.pageControl = new ZcHzPageControl(this.tabControl);
        }

        /// <summary>
        /// base.Init runs first, before anything here reads Workspace. If the workspace is not a
        /// DocumentWorkspace, the tree gets a null ActionDocument and no page-change handler is
        /// attached.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            this.treeList1.ActionDocument = workspace as DocumentWorkspace;
            this.bandHelper = new ExpansionsBandHelper<XtraTabPage, XtraTabControl, IZcHzViewExpansion>(pageControl, workspace, "装材汇总", null, null);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.TcExpansions.SelectedPageChanged += delegate
                {
                    // Refreshes only when this page is the workspace's active expansion view, so
                    // switching to another view's tab does not rebuild this tree.
                    if (this.Workspace != null && this.Workspace.ActiveExpansionView == this)
                    {
                        Shown = this;
                        this.RefreshData();
                    }
                };
            // The page is recorded and filled once at Init, whichever tab is active at that
            // moment.
            Shown = this;
            this.RefreshData();
        }

        /// <summary>
        /// The 装材汇总 page shown last (the page a command made by its name works on when no view is
        /// given to it).
        /// </summary>
        public static 装材汇总Form Shown { get; private set; }

        /// <summary>
        /// Any object can be a key; reading a key that was never stored gives null, as Hashtable
        /// does.
        /// </summary>
        private readonly System.Collections.Hashtable _values = new System.Collections.Hashtable();

        /// <summary>
        /// The page's values by key (e.g. 装材库.根据编号查找用sql, the query the library dialog runs).
        /// </summary>
        public System.Collections.Hashtable Values
        {
            get { return _values; }
        }

        /// <summary>
        /// 装材汇总的树: the active unit's summary items with their installation materials below them
        /// </summary>
        public cxTreeList Tree
        {
            get { return this.treeList1; }
        }

        /// <summary>
        /// The page's catalogs: a node per unit work of the project (its Tag the catalog).
        /// </summary>
        public List<TreeListNode> Catalogs
        {
            get
            {
                // Each read builds new nodes in a new, unshown TreeList that exists only to carry
                // the Tags. Nodes from two reads are therefore never the same objects. With no
                // workspace or document, the list is empty.
                List<TreeListNode> nodes = new List<TreeListNode>();
                if (Workspace == null || Workspace.Document == null)
                    return nodes;
                TreeList catalogs = new TreeList();
                foreach (GcCatalog unit in ZcHzServices.Units(Workspace.Document))
                {
                    TreeListNode node = catalogs.AppendNode(new object[] { unit.Name }, null);
                    node.Tag = unit;
                    nodes.Add(node);
                }
                return nodes;
            }
        }

        /// <summary>
        /// The model a node or a page shows: its Tag when that is a T; without one, the workspace's
        /// active catalog.
        /// </summary>
        public T SingleItemToModel<T>(object head) where T : class
        {
            // Looks first at a TreeListNode's Tag, then at a Control's Tag (such as a tab page),
            // then at head itself. If none of these is a T, including when head is null, it uses
            // the workspace's active catalog; that is also null when it is not a T.
            TreeListNode node = head as TreeListNode;
            Control page = head as Control;
            T model = node != null ? node.Tag as T : page != null ? page.Tag as T : head as T;
            if (model == null && Workspace != null)
                model = Workspace.ActiveCatalog as T;
            return model;
        }

        /// <summary> The project's catalogs. </summary>
        public ZcHzServices FxgcServices
        {
            // A new ZcHzServices is built on each access, over the document or null. mbGsServices
            // and DataProvider return such a fresh instance too, so every query in AllZpsClList
            // uses its own.
            get { return new ZcHzServices(Workspace == null ? null : Workspace.Document); }
        }

        /// <summary> The owner-supplied lines of a catalog. </summary>
        public ZcHzServices mbGsServices
        {
            get { return FxgcServices; }
        }

        /// <summary> The catalogs' own rows. </summary>
        public ZcHzServices DataProvider
        {
            get { return FxgcServices; }
        }

        /// <summary>
        /// Shows the active unit's installation materials anew.
        /// </summary>
        public override void RefreshData()
        {
            // BeginUpdate and EndUpdate batch the rebuild into one repaint. ClearNodes drops every
            // old row, so focus and selection do not survive a refresh. ExpandAll runs afterwards
            // so every level is open.
            this.treeList1.BeginUpdate();
            this.treeList1.ClearNodes();
            foreach (ZpsClItem item in this.ZpsClItems)
                AppendRow(item, null);
            this.treeList1.EndUpdate();
            this.treeList1.ExpandAll();
        }

        /// <summary>
        /// isOnlyRepaint is not read; every call rebuilds the whole tree.
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            this.RefreshData();
        }

        /// <summary>
        /// A row of the tree for item and rows below it for its children.
        /// </summary>
        internal TreeListNode AppendRow(ZpsClItem item, TreeListNode parent)
        {
            // The value order must match the columns added in InitializeComponent: BH, CLMC, CLGG,
            // CLDW, SL, DJ, MarkSymbol, YJ. Changing one list without the other shifts the cells.
            // Rows nest as deep as the items do, and each item's ZpsClItems must not be null for
            // the foreach to run.
            TreeListNode node = this.treeList1.AppendNode(new object[] { item.BH, item.CLMC, item.CLGG, item.CLDW, item.SL, item.DJ, item.MarkSymbol, item.YJ }, parent);
            node.Tag = item;
            foreach (ZpsClItem child in item.ZpsClItems)
                AppendRow(child, node);
            return node;
        }

        /// <summary>
        /// The page's own commands: 标记 marks the focused installation material (or takes its mark
        /// off); 运距设置 sets the haul distance (km) of the selected materials. Each is a step of the
        /// workspace's history (工程.撤销 undoes it).
        /// </summary>
        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects)
        {
            if (actionName == "装材汇总.标记")
            {
                // Acts only on the focused row, and only when its item has a CurClItem. Otherwise
                // it returns false and records no step.
                ZpsClItem item = ZpsClItem.FromNode(this.treeList1.FocusedNode);
                if (item == null || item.CurClItem == null)
                    return false;
                HLItem line = item.CurClItem;
                // before is read once, when the command runs, and both actions work from it. Redo
                // turns an empty or null mark into "★" and any other mark into null; undo writes
                // back the exact old text, "" or "★".
                string before = line.YXMark;
                return this.PerformAction(ws => new Memento(ws, () => { line.YXMark = before; RefreshData(); }, () =>
                {
                    line.YXMark = string.IsNullOrEmpty(before) ? "★" : null;
                    RefreshData();
                }), false);
            }
            if (actionName == "装材汇总.运距设置")
            {
                // Only selected rows whose item has a CurClItem are changed. If there are none,
                // the command returns false before asking for a value.
                List<ZpsClItem> items = new List<ZpsClItem>();
                foreach (TreeListNode node in this.treeList1.Selection)
                {
                    ZpsClItem item = ZpsClItem.FromNode(node);
                    if (item != null && item.CurClItem != null)
                        items.Add(item);
                }
                if (items.Count == 0)
                    return false;
                // The box is prefilled with the first item's distance, blank when that is 0. It
                // accepts only text double.TryParse reads as a number of at least 0, and
                // cancelling returns false with nothing changed.
                string value = items[0].YJ == 0 ? "" : items[0].YJ.ToString();
                if (!RaldaZa.Framework.Common.InputBoxFrm.ShowInputBox("运距设置", "运距(km)：", ref value, v => { double d; return double.TryParse(v, out d) && d >= 0; }))
                    return false;
                double yj = double.Parse(value);
                // before[i] keeps items[i]'s own distance, so undo restores each one separately.
                // With 5 and 0 selected and 12 entered, redo sets both to 12 and undo gives back 5
                // and 0.
                List<double> before = items.ConvertAll(item => item.YJ);
                return this.PerformAction(ws => new Memento(ws, () =>
                {
                    for (int i = 0; i < items.Count; i++)
                        items[i].YJ = before[i];
                    RefreshData();
                }, () =>
                {
                    items.ForEach(item => item.YJ = yj);
                    RefreshData();
                }), false);
            }
            // Any other command name is handled by the base view.
            return base.PerformExpansionViewAction(actionName, dirObjects);
        }

        /// <summary>
        /// The navigation tabs' page control.
        /// </summary>
        private class ZcHzPageControl : PageViewControl<XtraTabPage, XtraTabControl>
        {
            /// <summary>
            /// Adds nothing to PageViewControl; it only wraps the page's tab control.
            /// </summary>
            public ZcHzPageControl(XtraTabControl control) : base(control)
            {
            }
        }
    }
}
