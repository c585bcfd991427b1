/*
 * Shows the material libraries kept as subfolders of the dlzj folder and lets the user pick a
 * material from one of them. Init calls LoadFileList, which fills the combo. Selecting a combo
 * entry reopens Db from the config setting and calls LoadData, which reads the items and then
 * builds the category tree. Picking a tree node binds the grid to that branch's items, and typing
 * in the search box binds it to name or code matches instead. Double-click or Enter hands the
 * focused ZcItem to onCreateCommand and then opens the edit dialog. Db, _dataList and _catalogList
 * are replaced on each library switch and shared by every handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DevExpress.XtraEditors;


using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.QD2013.QDCommon;



namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public partial class DlZjMaterialNavigationFrm : BaseNavigationViewFrom
    {
        /// <summary>
        /// InitializeComponent must run first, because the focus handlers below are attached to the
        /// txtSearch it creates.
        /// </summary>
        public DlZjMaterialNavigationFrm()
        {
            InitializeComponent();

            // The search box is editable only while it has focus. Leaving it sets ReadOnly again,
            // so its text stays but cannot be typed over until it is focused again.
            txtSearch.GotFocus += new System.EventHandler(this.UnReadOnlyState);
            txtSearch.LostFocus += new System.EventHandler(this.ReadOnlyState);
        }
        #region 装材结构类型定义

        /// <summary>
        /// Category rows of the open library, refilled by each LoadCatalog call. The tree is
        /// rebuilt from this list and never edited in place.
        /// </summary>
        List<ZcCatalog> _catalogList = new List<ZcCatalog>();
        /// <summary>
        /// Source list for the grid. Items are matched to categories by CatalogId against
        /// ZcCatalog.CatalogID.
        /// </summary>
        List<ZcItem> _dataList = new List<ZcItem>();
        List<ZcItem> _childDataList = new List<ZcItem>();
        /// <summary>
        /// Set on every library switch from whether the Catalog table exists. The same value drives
        /// the visibility of the search box and its panel.
        /// </summary>
        private bool _canFind;
        /// <summary>
        /// Combo entry for one library folder. Name is what the combo displays, and Path is the
        /// full directory.
        /// </summary>
        internal class LibraryEntry
        {
            public string Name { get;set;}
            public string Path { get; set; }
        }
        /// <summary>
        /// One category row. Parent holds the CatalogID of the parent entry, and MC and BH form the
        /// node text.
        /// </summary>
        internal class ZcCatalog
        {
            public int CatalogID { get; set; }
            public int Idx { get; set; }
            public string MC { get; set; }
            public string BH { get; set; }

            public int Parent { get; set; }
        }

        /// <summary>
        /// One material row bound to the grid. Grid columns find their values by matching FieldName
        /// to these property names, e.g. the column with FieldName "DJ" reads DJ.
        /// </summary>
        internal class ZcItem
        {
            public string DYDE { get; set; }
            public string DEDW { get; set; }
            public string MC { get; set; }
            public string BH { get; set; }
            public string DW { get; set; }

            public string GG { get; set; }
            public double DZ { get; set; }
            public double SHL { get; set; }
            public double DJ { get; set; }
            public string WZLB { get; set; }
            public string PYM { get; set; }
            public string LB { get; set; }
            public int CatalogId { get; set; }
            public double SL { get; set; }
            public double BZXS { get; set; }
            public int ParentZjId { get; set; }
            public int MatID { get; set; }

            public int RY { get; set; }
            public int QY { get; set; } //汽油
            public int CY { get; set; } //柴油
            public string YSLX { get; set; }
            public string WZSX { get; set; }
            public string GYFS { get; set; }
        }
        #endregion

        /// <summary>
        /// The row indicator shows the 1-based visible position, so the first visible row reads
        /// "1".
        /// </summary>
        private string DoGetIndicatorDrawedString(DevExpress.XtraTreeList.Nodes.TreeListNode arg)
        {
            return (arg.TreeList.GetVisibleIndexByNode(arg) + 1).ToString();
        }
        /// <summary>
        /// Only the YSLX column of rows tagged with a ZcItem is replaced by its looked-up name. All
        /// other cells keep their bound value.
        /// </summary>
        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            // The as-cast lets nodes without a ZcItem tag pass through with their bound value.
            ZcItem item = e.Node.Tag as ZcItem;
            if (item != null && e.Column.FieldName == "YSLX")
            {
                // Only the value handed back for the cell changes. item.YSLX itself keeps its
                // stored code.
                e.Value = DbUtilsSqlite.GetYslxName(item.YSLX);
            }
        }

        /// <summary>
        /// Base setup runs first, then the library list, which in turn opens the first library.
        /// </summary>
        public override void Init()
        {
            base.Init();
            LoadFileList();
        }

        /// <summary>
        /// Each subdirectory of the dlzj folder is one library. Setting index 0 raises
        /// SelectedIndexChanged, which opens it. When there are no subdirectories, DoCreateDb runs
        /// instead.
        /// </summary>
        private void LoadFileList()
        {
            cmbFiles.Items.Clear();
            // Built by concatenation, so a base of "D:\mat" gives "D:\mat\dlzj". DoCreateDb uses
            // the same folder, so a library it creates is found when the list is read again.
            string dir = FileUtils.GetExcelMatDir() + "\\dlzj";
            // Directory.GetDirectories throws on a missing folder, so the folder is created first
            // when needed.
            FileUtils.CreateDirOnlyNeed(dir);
            string[] fileList = Directory.GetDirectories(dir);

            foreach (var item in fileList)
            {
                // The combo's DisplayMember is "Name", so it shows folder names while Path keeps
                // the full directory for opening.
                cmbFiles.Items.Add(new LibraryEntry{ Name = GetFileName(item),Path = item});
            }
            // DoCreateDb calls this method again once it has created the default library.
            if (fileList.Length > 0)
                cmbFiles.SelectedIndex = 0;
            else
                DoCreateDb();
        }

        /// <summary>
        /// Returns the last backslash-separated segment, e.g. "D:\mat\dlzj\A" gives "A".
        /// </summary>
        private string GetFileName(string filepath)
        {
            // A path ending in a backslash gives an empty last segment, e.g. "D:\A\" gives "".
            string[] filepaths = filepath.Split('\\');
            if (filepaths.Length > 0)
            {
                return filepaths[filepaths.Length - 1];
            }
            else
                return String.Empty;
        }

        private void cmbFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both views are emptied first, so rows from the previous library do not stay on
            // screen while the new one loads.
            treeView1.Nodes.Clear();
            this.tlZcItems.Nodes.Clear();
            // Every backslash is doubled before the path is stored, so "D:\mat\dlzj\A" is saved as
            // "D:\\mat\\dlzj\\A". The cast requires every combo item to be a LibraryEntry.
            string dbname = ((LibraryEntry)cmbFiles.SelectedItem).Path.ToString().Replace("\\", "\\\\");
            // The old library is closed first. The setting is then written, because the new
            // DbUtilsSqlite below is built from the DB_ZC_QD key.
            if (Db != null)
                Db.CloseDb();
            ConfigHelper.SetAppSetting(DBConfigKey.DB_ZC_QD, dbname);
            Db = new DbUtilsSqlite(DBConfigKey.DB_ZC_QD, false);

            // Search is offered only for libraries that have a Catalog table.
            _canFind = Db.HasTable("Catalog");
            txtSearch.Visible = _canFind;
            this.pnlSearch.Visible = _canFind;
            
            if (_canFind)
                this.pnlSearch.BringToFront();
            // LoadData reads through the Db just created, so it must come after the reopen above.
            LoadData();
        }  

        public void LoadData()
        {
            // The library's materials, then its category tree.
            _dataList = Db.getItems();
            LoadCatalog();
        }

        public void LoadCatalog()
        {
            // A new list replaces the old one, so the tree below reflects only the library that is
            // open now.
            _catalogList = Db.getCatalog();
            // With no categories, this returns before anything is cleared, so the current tree and
            // grid stay as they were.
            if (_catalogList.Count == 0)
            {
                CxMessageBox.Show("该装材表没有分类");
                return;
            }

            treeView1.Nodes.Clear();
            this.tlZcItems.Nodes.Clear();
            HashSet<int> ids = new HashSet<int>();
            Action<TreeNode> genIdsAction = node =>
            {
                node.Expand();
                var cat = node.Tag as ZcCatalog;
                if (cat != null)
                {
                    ids.Add(cat.CatalogID);
                }
            };
            var filter = txtSearch.Text.Trim();
            bool hasFilter = !String.IsNullOrWhiteSpace(txtSearch.Text);
            var catalog = _catalogList;
            if (catalog.Count != 0)
            {

                #region 添加子树
                // Declared as null first so that the lambda can call itself for each child level.
                Action<TreeNodeCollection, int> action = null;
                action = new Action<TreeNodeCollection, int>((nodes, parentId) =>
                {
                    // Parent holds the CatalogID of the parent entry. The links must form a tree,
                    // because a cycle would make this recursion never end.
                    var childs = catalog.Where(x => x.Parent == parentId);

                    foreach (var c in childs)
                    {
                        // Node text is name then code, e.g. MC "钢材" and BH "01" give "钢材(01)".
                        var name = c.MC + "(" + c.BH + ")";

                        TreeNode tnSub = new TreeNode(name);
                        tnSub.Tag = c;
                        nodes.Add(tnSub);

                        // Recursion goes one level per category depth. Each child collection is
                        // filled before the next sibling is added.
                        action(tnSub.Nodes, c.CatalogID);
                    }
                });

                // The top level is made of the entries whose Parent equals the Parent of the entry
                // at index 0.
                var parentId = catalog[0].Parent;
                // For example, with catalog[0].Parent 0 and entries {ID 1, Parent 0}, {ID 2,
                // Parent 1} and {ID 3, Parent 0}, the top nodes are 1 and 3, and node 1 gets child
                // 2.
                action(treeView1.Nodes, parentId);
                if (treeView1.Nodes.Count > 0)
                {
                    treeView1.ExpandAll();
                }
                #endregion
            }
            if (filter != "" && ids.Count > 0)
            {
                ReloadDataList(ids.ToList());
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // Nodes without a ZcCatalog tag are ignored, so the grid keeps its current rows.
            if (node == null) return;
            var catalogItem = node.Tag as ZcCatalog;
            if (catalogItem == null) return;
 

            // A leaf category shows only its own items.
            if (node.Nodes.Count == 0)
            {
                // For example, selecting leaf "钢材(01)" with CatalogID 7 shows only the items whose
                // CatalogId is 7.
                ReloadDataList(new List<int>() { catalogItem.CatalogID });

                EnsureDisplay();
                return;
            }

            var ids = new List<int>();

            // The HashSet keeps each catalog ID once before the list is built from it.
            HashSet<int> hs = new HashSet<int>();
            Action<TreeNode> genIdsAction = t =>
            {
                var cat = t.Tag as ZcCatalog;
                if (cat != null)
                {
                    hs.Add(cat.CatalogID);
                }
            };
            // genIdsAction is called with each node that WidgetUtils.Travel visits from the
            // selected branch and records that node's CatalogID.
            WidgetUtils.Travel(node, genIdsAction);
            ids = hs.ToList();
            ReloadDataList(ids);
            // EnsureDisplay comes last, so when search text is present its binding is the one left
            // on screen.
            EnsureDisplay();
        }

        /// <summary>
        /// With search text present, this rebinds the grid to the items whose CatalogId is 0. It
        /// therefore replaces whatever ReloadDataList just bound, which is why it is called after
        /// it.
        /// </summary>
        private void EnsureDisplay()
        {
            var filter = txtSearch.Text.Trim();
            if (filter != "")
            {

                var items = _dataList.Where(p => p.CatalogId == 0).ToList();


                BindDataSourceToTreeList(items);

                // The grid is rebound first, so the focus search runs over the rows just bound.
                ExpandByFilter(filter);
            }
        }

        /// <summary>
        /// Only items whose CatalogId is in ids are shown. An empty list gives an empty grid.
        /// </summary>
        private void ReloadDataList(List<int> ids)
        {
            // For example, ids {3, 5} over items with CatalogId 3, 4 and 5 keeps the items with 3
            // and 5. Items keep their _dataList order.
            this.tlZcItems.DataSource = _dataList.Where(p => ids.Contains(p.CatalogId)).ToList();
            // The grid redraws its layout for the new source at once rather than waiting for the
            // next paint.
            tlZcItems.LayoutChanged();
        }

        private void tlZcItems_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no focused item, e.g. on the empty area below the rows, does
            // nothing.
            if (GetSelectedData() == null)
                return;
            InvokeDataAction();
        }
         

        /// <summary>
        /// Nothing happens without a selected item. The command handler gets the selection before
        /// the edit dialog opens.
        /// </summary>
        private void InvokeDataAction()
        {
            ZcItem zcItem = GetSelectedData();
            if (zcItem == null)
                return;
            if (this.onCreateCommand != null)
                this.onCreateCommand(GetSelectedData());

            EditZcItem editZc = new EditZcItem();
            // ShowDialog blocks until the edit dialog closes, after the handler above has already
            // run.
            editZc.ShowDialog();
        }

        #region 属性设置
        /// <summary>
        /// The new font is also set on every column's cell appearance. The grid is then refreshed
        /// so existing rows redraw at the new size.
        /// </summary>
        public void SetFontSize(int size)
        {
            // The size is in points, e.g. SetFontSize(12) gives 12-point text in this font family.
            this.tlZcItems.Font = new Font("微软雅黑", size); ;

            for (int i = 0; i < this.tlZcItems.Columns.Count; ++i)
            {
                // Every column is given the same Font instance as the grid itself.
                this.tlZcItems.Columns[i].AppearanceCell.Font = this.tlZcItems.Font;
            }
            this.tlZcItems.RefreshDataSource();
        }

        #endregion
        
        private void txtSearch_Enter(object sender, EventArgs e)
        {
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only exactly empty text reloads the category tree. Text made of spaces still goes to the
        /// search.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (txtSearch.Text == "")
                this.LoadCatalog();
            else
            {
                // QuerySearchResult trims the text, so " 01" searches for "01".
                QuerySearchResult(txtSearch.Text);
            }
        }
        /// <summary>
        /// Selecting the last top-level node raises AfterSelect, which reloads the grid for that
        /// branch.
        /// </summary>
        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count > 0)
            {
                var node = treeView1.Nodes[treeView1.Nodes.Count - 1];
                treeView1.SelectedNode = node;
            }
        }

        /// <summary>
        /// The setting is stored only when the dialog returns a file. The tree is cleared either
        /// way, and Db is not reopened here.
        /// </summary>
        private void excel导入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DlIndividualFm frm = new DlIndividualFm();
            frm.ShowDialog();
            string strdata = frm.DlFile;
            if (strdata != null)
                ConfigHelper.SetAppSetting(DBConfigKey.DB_ZC_QD, strdata);

            treeView1.Nodes.Clear();
            treeView1.ExpandAll();
        }

        private void 补充装材管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // The focused item, or null when none is focused, is passed to the dialog as it is.
            XtraDialog dlg = new BcZcSetup(GetSelectedData());
            dlg.ShowDialog();
        }
        /// <summary>
        /// components holds the context menu created with it, so disposing it releases the menu
        /// before the base class disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls and connects the grid, tree, combo, search box, menu and mode panel
        /// to this class's handlers. Grid columns bind to ZcItem by FieldName, so renaming a ZcItem
        /// property means changing the matching FieldName here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlZjMaterialNavigationFrm));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.cmbFiles = new System.Windows.Forms.ComboBox();
            this.tlZcItems = new RaldaZa.UIControl.cxTreeList();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand8 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.补充装材管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlZcItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 53);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(230, 420);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // cmbFiles
            // 
            this.cmbFiles.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cmbFiles.DisplayMember = "Name";
            this.cmbFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiles.Font = new System.Drawing.Font("宋体", 17F);
            this.cmbFiles.FormattingEnabled = true;
            this.cmbFiles.Location = new System.Drawing.Point(0, 23);
            this.cmbFiles.Margin = new System.Windows.Forms.Padding(0);
            this.cmbFiles.Name = "cmbFiles";
            this.cmbFiles.Size = new System.Drawing.Size(230, 30);
            this.cmbFiles.TabIndex = 13;
            this.cmbFiles.SelectedIndexChanged += new System.EventHandler(this.cmbFiles_SelectedIndexChanged);
            // 
            // tlZcItems
            // 
            this.tlZcItems.ContextMenuStrip = this.contextMenuStrip1;
            this.tlZcItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlZcItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlZcItems.Location = new System.Drawing.Point(0, 0);
            this.tlZcItems.Margin = new System.Windows.Forms.Padding(0);
            this.tlZcItems.Name = "tlZcItems";
            this.tlZcItems.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.tlZcItems.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlZcItems.OptionsSelection.InvertSelection = true;
            this.tlZcItems.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand2,
            this.treeListBand3});
            this.tlZcItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn12,
            this.treeListColumn13,
            this.treeListColumn14,
            this.treeListColumn15,
            this.treeListColumn16,
            this.treeListColumn17});
            this.tlZcItems.CustomDrawFocusedRow += new DevExpress.XtraTreeList.CustomDrawFocusedRowEventHandler(this.tlZcItems_CustomDrawFocusedRow);
            this.tlZcItems.DoubleClick += new System.EventHandler(this.tlZcItems_DoubleClick);
            this.tlZcItems.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlZcItems_CellValueChanged);
            this.tlZcItems.GetNodeValueEvent += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValueEvent);
            this.tlZcItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tlZcItems_KeyDown);
            this.tlZcItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tlZcItems_KeyPress);
            // 
            // treeListBand1
            // 
            this.treeListBand1.Caption = "装配类型";
            this.treeListBand1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn9,
            this.treeListColumn10,
            this.treeListColumn11,
            this.treeListColumn15});
            this.treeListBand1.OptionsBand.ShowCaption = false;
            this.treeListBand1.Width = 238;
            // 
            // treeListColumn9
            // 
            this.treeListColumn9.FieldName = "DYDE";
            this.treeListColumn9.Format.FormatString = "0.00";
            this.treeListColumn9.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn9.OptionsColumn.AllowShowHide = false;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.Width = 46;
            // 
            // treeListColumn10
            // 
            this.treeListColumn10.FieldName = "DEDW";
            this.treeListColumn10.OptionsColumn.AllowShowHide = false;
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.Width = 27;
            // 
            // treeListColumn11
            // 
            this.treeListColumn11.FieldName = "WZSX";
            this.treeListColumn11.OptionsColumn.AllowShowHide = false;
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.Width = 51;
            // 
            // treeListColumn15
            // 
            this.treeListColumn15.FieldName = "GYFS";
            this.treeListColumn15.OptionsColumn.AllowShowHide = false;
            this.treeListColumn15.Visible = true;
            this.treeListColumn15.Width = 114;
            // 
            // treeListBand8
            // 
            this.treeListBand8.Caption = "wzlb";
            this.treeListBand8.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn17});
            this.treeListBand8.OptionsBand.ShowCaption = false;
            this.treeListBand8.Visible = false;
            this.treeListBand8.Width = 75;
            // 
            // treeListColumn17
            // 
            this.treeListColumn17.FieldName = "YSLX";
            this.treeListColumn17.OptionsColumn.AllowShowHide = false;
            this.treeListColumn17.Visible = true;
            this.treeListColumn17.Width = 75;
            // 
            // treeListBand2
            // 
            this.treeListBand2.Caption = "deid";
            this.treeListBand2.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn1,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8});
            this.treeListBand2.OptionsBand.ShowCaption = false;
            this.treeListBand2.Width = 554;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "损耗";
            this.treeListColumn2.FieldName = "SHL";
            this.treeListColumn2.Format.FormatString = "0.00";
            this.treeListColumn2.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn2.OptionsColumn.AllowShowHide = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.Width = 57;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "单价";
            this.treeListColumn1.FieldName = "DJ";
            this.treeListColumn1.Format.FormatString = "0.00";
            this.treeListColumn1.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn1.OptionsColumn.AllowShowHide = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.Width = 61;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "材积";
            this.treeListColumn3.FieldName = "CJ";
            this.treeListColumn3.OptionsColumn.AllowShowHide = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.Width = 36;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "定重";
            this.treeListColumn4.FieldName = "DZ";
            this.treeListColumn4.Format.FormatString = "0.00";
            this.treeListColumn4.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumn4.OptionsColumn.AllowShowHide = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.Width = 50;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "名称";
            this.treeListColumn5.FieldName = "MC";
            this.treeListColumn5.OptionsColumn.AllowShowHide = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.Width = 167;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "编号";
            this.treeListColumn6.FieldName = "BH";
            this.treeListColumn6.OptionsColumn.AllowShowHide = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.Width = 62;
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "单位";
            this.treeListColumn7.FieldName = "DW";
            this.treeListColumn7.OptionsColumn.AllowShowHide = false;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.Width = 31;
            // 
            // treeListColumn8
            // 
            this.treeListColumn8.Caption = "规格";
            this.treeListColumn8.FieldName = "GG";
            this.treeListColumn8.OptionsColumn.AllowShowHide = false;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.Width = 69;
            // 
            // treeListColumn12
            // 
            this.treeListColumn12.Caption = "taxRate";
            this.treeListColumn12.FieldName = "SL";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.Width = 75;
            // 
            // treeListBand3
            // 
            this.treeListBand3.Caption = "装配型号";
            this.treeListBand3.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand4,
            this.treeListBand5,
            this.treeListBand6,
            this.treeListBand7});
            this.treeListBand3.OptionsBand.ShowCaption = false;
            this.treeListBand3.Width = 544;
            // 
            // treeListBand4
            // 
            this.treeListBand4.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn13});
            this.treeListBand4.OptionsBand.ShowCaption = false;
            this.treeListBand4.Width = 75;
            // 
            // treeListBand5
            // 
            this.treeListBand5.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn14});
            this.treeListBand5.OptionsBand.ShowCaption = false;
            this.treeListBand5.Width = 130;
            // 
            // treeListBand6
            // 
            this.treeListBand6.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn16});
            this.treeListBand6.OptionsBand.ShowCaption = false;
            this.treeListBand6.Width = 53;
            // 
            // treeListBand7
            // 
            this.treeListBand7.OptionsBand.ShowCaption = false;
            this.treeListBand7.Width = 286;
            // 
            // treeListColumn13
            // 
            this.treeListColumn13.FieldName = "LB";
            this.treeListColumn13.OptionsColumn.AllowShowHide = false;
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.Width = 86;
            // 
            // treeListColumn14
            // 
            this.treeListColumn14.FieldName = "WZLB";
            this.treeListColumn14.OptionsColumn.AllowShowHide = false;
            this.treeListColumn14.Visible = true;
            this.treeListColumn14.Width = 141;
            // 
            // treeListColumn16
            // 
            this.treeListColumn16.FieldName = "PYM";
            this.treeListColumn16.OptionsColumn.AllowShowHide = false;
            this.treeListColumn16.Visible = true;
            this.treeListColumn16.Width = 64;
            // 
            // treeListBand9
            // 
            this.treeListBand9.Caption = "gyfs";
            this.treeListBand9.OptionsBand.ShowCaption = false;
            this.treeListBand9.Visible = false;
            this.treeListBand9.Width = 75;
            // 
            // treeListBand10
            // 
            this.treeListBand10.Caption = "parentZjId";
            this.treeListBand10.OptionsBand.ShowCaption = false;
            this.treeListBand10.Visible = false;
            this.treeListBand10.Width = 75;
            // 
            // treeListBand11
            // 
            this.treeListBand11.Caption = "bzxs";
            this.treeListBand11.OptionsBand.ShowCaption = false;
            this.treeListBand11.Visible = false;
            this.treeListBand11.Width = 75;
            // 
            // treeListBand16
            // 
            this.treeListBand16.Caption = "matjz";
            this.treeListBand16.OptionsBand.ShowCaption = false;
            this.treeListBand16.Visible = false;
            this.treeListBand16.Width = 75;
            // 
            // treeListBand14
            // 
            this.treeListBand14.Caption = "rgf";
            this.treeListBand14.OptionsBand.ShowCaption = false;
            this.treeListBand14.Visible = false;
            this.treeListBand14.Width = 75;
            // 
            // treeListBand13
            // 
            this.treeListBand13.Caption = "qy";
            this.treeListBand13.OptionsBand.ShowCaption = false;
            this.treeListBand13.Visible = false;
            this.treeListBand13.Width = 75;
            // 
            // treeListBand12
            // 
            this.treeListBand12.Caption = "cy";
            this.treeListBand12.OptionsBand.ShowCaption = false;
            this.treeListBand12.Visible = false;
            this.treeListBand12.Width = 75;
            // 
            // treeListBand15
            // 
            this.treeListBand15.Caption = "jzfs";
            this.treeListBand15.OptionsBand.ShowCaption = false;
            this.treeListBand15.Visible = false;
            this.treeListBand15.Width = 75;
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtSearch.Location = new System.Drawing.Point(0, 473);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(230, 23);
            this.txtSearch.TabIndex = 36;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbFiles);
            this.splitContainer1.Panel1.Controls.Add(this.pnlAddKind);
            this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer1.Panel1.Controls.Add(this.pnlSearch);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(230, 2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tlZcItems);
            this.splitContainer1.Size = new System.Drawing.Size(815, 497);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 39;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新ToolStripMenuItem,
            this.补充装材管理ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 48);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.刷新ToolStripMenuItem.Text = "刷新";
            this.刷新ToolStripMenuItem.Click += new System.EventHandler(this.刷新ToolStripMenuItem_Click);
            // 
            // 补充装材管理ToolStripMenuItem
            // 
            this.补充装材管理ToolStripMenuItem.Name = "补充装材管理ToolStripMenuItem";
            this.补充装材管理ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.补充装材管理ToolStripMenuItem.Text = "补充单装材管理";
            this.补充装材管理ToolStripMenuItem.Click += new System.EventHandler(this.补充装材管理ToolStripMenuItem_Click);
            // 
            // pnlAddKind
            // 
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddKind.Location = new System.Drawing.Point(0, 0);
            this.pnlAddKind.MaximumSize = new System.Drawing.Size(0, 23);
            this.pnlAddKind.Name = "pnlAddKind";
            this.pnlAddKind.Size = new System.Drawing.Size(230, 23);
            this.pnlAddKind.TabIndex = 37;
            this.pnlAddKind.ActionSelectedIndexChanged += new System.Action<string, string>(this.OnActionSelectedIndexChanged);
            // 
            // DlZjMaterialNavigationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 497);
            this.Controls.Add(this.splitContainer1);
            this.Name = "DlZjMaterialNavigationFrm";
            this.Text = "工料机数据-装配体";
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlZcItems)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        

        private TreeView treeView1;
        private System.Windows.Forms.ComboBox cmbFiles;        
        /// <summary>
        /// Its Kind goes with each picked item through the default onCreateCommand.
        /// </summary>
        private InvokeDataActionKindPanle pnlAddKind;
        /// <summary>
        /// Its DataSource is always a List&lt;ZcItem&gt;, which lets GetSelectedData read the
        /// focused row back as a ZcItem.
        /// </summary>
        private cxTreeList tlZcItems;
        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 刷新ToolStripMenuItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private System.Windows.Forms.ToolStripMenuItem 补充装材管理ToolStripMenuItem;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private System.Windows.Forms.Panel pnlSearch;

        /// <summary>
        /// The library open now; null before the first is chosen.
        /// </summary>
        private DbUtilsSqlite Db;

        /// <summary>
        /// Holds the handler set by the host. Null means the default built in the getter applies.
        /// </summary>
        private Action<ZcItem> _onCreateCommand;

        /// <summary>
        /// What a picked material is handed to; unless the host sets another, it goes on through the
        /// view's data handler, in the mode panel's mode.
        /// </summary>
        internal Action<ZcItem> onCreateCommand
        {
            get
            {
                // The lambda reads pnlAddKind.Kind when it is invoked, not when the getter runs,
                // so a mode changed on the panel after the get still takes effect.
                return _onCreateCommand ?? (item => this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<InvokeDataObj>(new InvokeDataObj(item, this.pnlAddKind.Kind))));
            }
            set { _onCreateCommand = value; }
        }

        /// <summary>
        /// With no library yet, an empty one is made in the dlzj folder and the list is read again.
        /// </summary>
        private void DoCreateDb()
        {
            // With a base of "D:\mat", this gives "D:\mat\dlzj\默认装材库".
            DbUtilsSqlite.CreateDb(Path.Combine(FileUtils.GetExcelMatDir() + "\\dlzj", "默认装材库"));
            LoadFileList();
        }

        private void BindDataSourceToTreeList(List<ZcItem> items)
        {
            // Any previous source is replaced entirely rather than merged.
            this.tlZcItems.DataSource = items;
            tlZcItems.LayoutChanged();
        }

        /// <summary>
        /// Opens the list and focuses the first material whose name or code holds the filter.
        /// </summary>
        private void ExpandByFilter(string filter)
        {
            // The loop walks tlZcItems.Nodes and stops at the first match. For example, filter
            // "01" focuses the first row whose MC or BH contains "01".
            tlZcItems.ExpandAll();
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tlZcItems.Nodes)
            {
                ZcItem item = tlZcItems.GetDataRecordByNode(node) as ZcItem;
                // Null names or codes count as empty text. Contains compares case-sensitively.
                if (item != null && ((item.MC ?? "").Contains(filter) || (item.BH ?? "").Contains(filter)))
                {
                    tlZcItems.FocusedNode = node;
                    return;
                }
            }
        }

        private ZcItem GetSelectedData()
        {
            // Callers treat a null result as nothing selected.
            return tlZcItems.GetFocusedRowValue<ZcItem>();
        }

        /// <summary>
        /// Lists the materials of every category whose name or code holds the text.
        /// </summary>
        private void QuerySearchResult(string text)
        {
            // A text of only spaces trims to "", and every string contains "", so every item is
            // listed.
            var key = text.Trim();
            // The whole library is searched, not just the selected category. Rows keep their
            // _dataList order.
            BindDataSourceToTreeList(_dataList.Where(p => (p.MC ?? "").Contains(key) || (p.BH ?? "").Contains(key)).ToList());
        }

        /// <summary>
        /// Paired with ReadOnlyState through the focus events attached in the constructor.
        /// </summary>
        private void UnReadOnlyState(object sender, EventArgs e)
        {
            txtSearch.ReadOnly = false;
        }

        private void ReadOnlyState(object sender, EventArgs e)
        {
            txtSearch.ReadOnly = true;
        }

        private void tlZcItems_CustomDrawFocusedRow(object sender, DevExpress.XtraTreeList.CustomDrawFocusedRowEventArgs e)
        {
        }

        private void tlZcItems_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Enter on a material picks it, as a double-click does.
        /// </summary>
        private void tlZcItems_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is handled only when an item is focused. Otherwise Enter reaches the grid as
            // usual.
            if (e.KeyCode == Keys.Enter && GetSelectedData() != null)
            {
                // Marking it handled keeps the grid from acting on the same Enter press.
                e.Handled = true;
                InvokeDataAction();
            }
        }

        private void tlZcItems_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void OnActionSelectedIndexChanged(string oldAction, string newAction)
        {
        }
    }

}
