/*
 * Shows the GcCatalog entries of the workspace document as a DevExpress tree inside a single
 * shared window, with one row per catalog holding its name and five counts. GetInstance hands out
 * that window. Init must run before it is shown, so that InitCatalogs can build root rows in code
 * order and recurse through sub-catalogs, with InitNodeData recounting each catalog and writing
 * its counts into the row cells. The toolbar's expand and collapse menus pass a level number to
 * ExpandOrCollapse. A double-click on a catalog row switches the workspace view until the current
 * sheet is "清单", then hands the catalog's InitData to the workspace provider. Dispose writes each
 * row's expansion back into its catalog and empties the shared slot.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class 工程节点统计信息窗口 : Form
    {
        /// <summary>
        /// 获取或设置 IDocumentWorkspace
        /// </summary>
        public IDocumentWorkspace documentWorkspace { get; set; }
        /// <summary>
        /// Returns the one shared window and creates it on first use; Dispose sets _form back to
        /// null, so the next call builds a fresh window.
        /// </summary>
        public static 工程节点统计信息窗口 GetInstance()
        {
            if (_form == null)
            {
                // The constructor is public as well, so code that calls it directly gets a
                // separate window that is not stored here.
                _form = new 工程节点统计信息窗口();
            }
            return _form;
        }
        /// <summary>
        /// Holds the shared window from its creation in GetInstance until Dispose clears it. It is
        /// static, so every caller sees the same slot.
        /// </summary>
        private static 工程节点统计信息窗口 _form;
        private int _lockFocusedNodeChanged;

        public 工程节点统计信息窗口()
        {
            // InitializeComponent creates tlBatchConfigs and wires the tree and menu handlers, so
            // it has to run before Init touches the tree.
            InitializeComponent();
        }
        /// <summary>
        /// Stores the workspace and rebuilds the tree from it. Call this before the window is
        /// shown, because the handlers read documentWorkspace.
        /// </summary>
        public void Init(IDocumentWorkspace _documentWorkspace)
        {
            this.documentWorkspace = documentWorkspace = _documentWorkspace;
            InitCatalogs();
        }
        /// <summary>
        /// 初始化目录一览
        /// </summary>
        private void InitCatalogs()
        {
            List<GcCatalog> xmItems = documentWorkspace.Document.GcCatalogs;
            // With no items, the tree keeps whatever nodes it already holds.
            if (xmItems == null || xmItems.Count < 1)
            {
                return;
            }
            // The delegate is declared as null first so the lambda can call itself for each nested
            // level.
            Action<GcCatalog, TreeListNode> loadRowData = null;
            loadRowData = (catalog, parentNode) =>
            {
                // Each sub-catalog becomes a child row, in the order getViewCatalogs returns them.
                foreach (var subCatalog in getViewCatalogs(catalog))
                {
                    TreeListNode node = new TreeListNode();
                    node.Tag = subCatalog;
                    // Child rows join code and name with two spaces, whereas root rows use one.
                    node["m_name"] = subCatalog.Code + "  " + subCatalog.Name;
                    // Expansion state comes from the catalog, where Dispose saves it, so reopening
                    // the window restores the last layout.
                    node.Expanded = subCatalog.IsExpanded;
                    parentNode.Nodes.Add(node);
                    // Counts are filled in before the children are loaded, and InitNodeData
                    // recounts the catalog itself, so every catalog in the tree is counted once
                    // per build.
                    InitNodeData(node, subCatalog);
                    loadRowData(subCatalog, node);
                }
            };
            List<DevExpress.XtraTreeList.Nodes.TreeListNode> listNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
            // Root nodes appear in catalog code order.
            foreach (GcCatalog xmItem in xmItems.OrderBy(x => x.Code))
            {
                var catalog = xmItem;

                if (tlBatchConfigs.FindNodeByTag(catalog) != null)
                    continue;

                // Root nodes are built detached and gathered in listNodes, while child nodes are
                // attached to their parent as soon as they are made.
                TreeListNode treeNode = new TreeListNode();
                treeNode.Tag = catalog;
                treeNode["m_name"] = catalog.Code + " " + catalog.Name;
                treeNode.Expanded = catalog.IsExpanded;
                InitNodeData(treeNode, catalog);
                listNodes.Add(treeNode);

                loadRowData(catalog, treeNode);
            }

            // The old nodes are cleared and all roots are appended in one call, after the whole
            // list has been built.
            this.tlBatchConfigs.Nodes.Clear();
            this.tlBatchConfigs.AppendNode(listNodes, null);
        }

        /// <summary>
        /// 设置整行数据的字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlBatchConfigs_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Catalog rows are drawn bold and all other rows regular. A new Font is created on
            // every style request.
            TreeListNode node = tlBatchConfigs.GetNodeByVisibleIndex(e.Node.VisibleIndex);
            if (node != null && node.Tag as GcCatalog != null)
            {
                // Font(Font, FontStyle) keeps the family and size of the current appearance font
                // and changes only the style.
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font,System.Drawing.FontStyle.Bold);
            }
            else
            {
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// The designer creates btnRefresh with Visible set to false, so this handler runs only
        /// when code shows the button or raises its click.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            List<GcCatalog> xmItems = documentWorkspace.Document.GcCatalogs;
            // This is the same guard as in InitCatalogs: with no catalogs, nothing is reset or
            // recounted and the tree stays as it is.
            if (xmItems == null || xmItems.Count < 1)
            {
                return;
            }
            // Each catalog is reset and recounted before the tree is rebuilt, so the counts shown
            // match the current data.
            xmItems.ForEach(item =>
            {
                item.Reset();
                item.DoCountCommand();
            });
            InitCatalogs();
        }

        private void tlBatchConfigs_DoubleClick(object sender, EventArgs e)
        {
            TreeListNode node= tlBatchConfigs.GetNodeByVisibleIndex(tlBatchConfigs.FocusedNode.VisibleIndex);
            // Only rows tagged with a GcCatalog react to a double-click.
            if (node != null && node.Tag as GcCatalog != null)
            {

            }
            else
            {
                return;
            }

            // Calls ViewToQuote repeatedly and only stops once the current sheet is named "清单".
            while (this.documentWorkspace.Current.WorksheetName != "清单")
            {
                this.documentWorkspace.ViewToQuote();
            }

            GcCatalog gcCatalog = node.Tag as GcCatalog;
            //清单
            Model.WpBookItem sheetQd = documentWorkspace.Current;
            // Checks the sheet again and stops if it is not "清单".
            if (sheetQd.WorksheetName != "清单")
                return;

            object rowId = sheetQd.GetCurrentRowId();

            // The view switch and the catalog's InitData are passed to the workspace provider as
            // two separate actions.
            DocumentWorkspaceBookProvider.GetInstance().InvokeBackWork(() =>
            {
                documentWorkspace.ViewToQuote();
            }, () =>
            {
                gcCatalog.InitData();
            });
        }

        private void ExpandNode_Click(object sender, EventArgs e)
        {
            // Any sender that is not a ToolStripMenuItem is ignored.
            ToolStripMenuItem tsItem= (sender as ToolStripMenuItem);
            if (tsItem == null)
            {
                return;
            }
            // The menu item's Name holds the level number ("1", "2" or "3", set in the designer).
            // Int32.Parse throws if a Name is not numeric.
            int key = Int32.Parse(tsItem.Name);
            // All three expand items share this handler. For the item named "2", key is 2, and
            // every catalog row whose level casts to 2 is expanded.
            this.ExpandOrCollapse(key, true);
        }

        private void CollapseNode_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsItem = (sender as ToolStripMenuItem);
            if (tsItem == null)
            {
                return;
            }
            int key = Int32.Parse(tsItem.Name);
            // Works like ExpandNode_Click, with the same Name-to-level parsing, but passes
            // isExpand false to collapse.
            this.ExpandOrCollapse(key, false);
        }
        /// <summary>
        /// Sets Expanded on nodes whose catalog type equals leve. A matching node's subtree is not
        /// visited. Nodes without a catalog are toggled only for SubDxCatalog, and their children
        /// are never visited. A root that does not match is toggled only for Dep2Level; otherwise
        /// the walk descends into nodes that have a parent or children.
        /// </summary>
        public void ExpandOrCollapse(int leve, bool isExpand)
        {
            // Declared as null first so the lambda can recurse into each node's children.
            Action<TreeListNodes> fun = null;
            fun = nodes =>
            {
                foreach (TreeListNode node in nodes)
                {
                    GcCatalog gcCatalog = node.Tag as RaldaZa.QD2013.Model.GcCatalog;
                    if (gcCatalog != null)
                    {
                    // For example, leve 2 toggles a catalog whose CatalogType casts to 2 and skips
                    // its descendants.
                    if ((int)gcCatalog.CatalogLevel == leve)
                    {
                        node.Expanded = isExpand;
                        continue;
                    }
                    }
                    else
                    {
                        if (leve == (int)GcCatalogTypeEnum.SubDxCatalog)
                        {
                            node.Expanded = isExpand;
                        }
                        continue;
                    }
                    // Reached only for a catalog row whose level does not match leve.
                    if (node.ParentNode == null && (int)GcCatalogTypeEnum.Dep2Level == leve)
                    {
                        node.Expanded = isExpand;
                    }
                    else if (node.ParentNode != null || node.Nodes.Count > 0)
                    {
                        // Any non-root node passes this test, so the walk descends into it even
                        // when it has no children, while a root descends only when it has
                        // children. For example, with leve 3, a non-matching root with two child
                        // catalogs is walked and each child is tested in turn.
                        fun(node.Nodes);
                    }
                }
            };
            // The walk starts at the top-level nodes of the tree.
            fun(this.tlBatchConfigs.Nodes);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Copies each node's Expanded state back to its catalog so InitCatalogs can restore it
            // later.
            foreach (TreeListNode node in this.tlBatchConfigs.GetAllNodes())
            {
                // Rows whose Tag is not a GcCatalog are skipped.
                GcCatalog c = node.Tag as RaldaZa.QD2013.Model.GcCatalog;
                if (c != null)
                    c.IsExpanded = node.Expanded;
            }
            // Clears the shared instance so GetInstance never returns a disposed window.
            _form = null;
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Container that owns designer-made components such as imgList1; Dispose releases it when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(工程节点统计信息窗口));
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.tlBatchConfigs = new RaldaZa.UIControl.cxTreeList();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._XMNR = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.CheckEditForisProvisional = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.riNone = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListBand17 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand18 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand19 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand20 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand21 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand22 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand9 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand10 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand23 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand24 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand13 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand11 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand12 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand15 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand16 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand25 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand26 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand27 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand28 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand14 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsddbExpand = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbExpandDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExpandDw = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExpandDx = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbCollapse = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbCollapseDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCollapseDw = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCollapseDx = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.tlBatchConfigs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMNR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForisProvisional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNone)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList1
            // 
            this.imgList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList1.ImageStream")));
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList1.Images.SetKeyName(0, "ZTreeNode1.bmp");
            this.imgList1.Images.SetKeyName(1, "folder.bmp");
            this.imgList1.Images.SetKeyName(2, "item.png");
            // 
            // tlBatchConfigs
            // 
            this.tlBatchConfigs.Appearance.BandPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.tlBatchConfigs.Appearance.BandPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(165)))), ((int)(((byte)(238)))));
            this.tlBatchConfigs.Appearance.BandPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tlBatchConfigs.Appearance.BandPanel.Options.UseBackColor = true;
            this.tlBatchConfigs.Appearance.BandPanel.Options.UseBorderColor = true;
            this.tlBatchConfigs.Appearance.BandPanel.Options.UseForeColor = true;
            this.tlBatchConfigs.Appearance.BandPanel.Options.UseTextOptions = true;
            this.tlBatchConfigs.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlBatchConfigs.Appearance.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tlBatchConfigs.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1,
            this.treeListBand17,
            this.treeListBand19,
            this.treeListBand21,
            this.treeListBand9,
            this.treeListBand23});
            this.tlBatchConfigs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6});
            this.tlBatchConfigs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBatchConfigs.Location = new System.Drawing.Point(0, 25);
            this.tlBatchConfigs.Name = "tlBatchConfigs";
            this.tlBatchConfigs.OptionsView.BestFitMaxRowCount = 5;
            this.tlBatchConfigs.OptionsView.ShowButtons = false;
            this.tlBatchConfigs.OptionsView.ShowCheckBoxes = true;
            this.tlBatchConfigs.OptionsView.ShowIndicator = false;
            this.tlBatchConfigs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._XMNR,
            this.repositoryItemRadioGroup1,
            this.riNone,
            this.CheckEditForisProvisional});
            this.tlBatchConfigs.SelectImageList = this.imgList1;
            this.tlBatchConfigs.Size = new System.Drawing.Size(1029, 473);
            this.tlBatchConfigs.TabIndex = 1;
            this.tlBatchConfigs.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlBatchConfigs_NodeCellStyle);
            this.tlBatchConfigs.DoubleClick += new System.EventHandler(this.tlBatchConfigs_DoubleClick);
            // 
            // treeListBand1
            // 
            this.treeListBand1.Caption = "xx";
            this.treeListBand1.Columns.Add(this.treeListColumn1);
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand1.Width = 270;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.treeListColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn1.Caption = "Column1";
            this.treeListColumn1.ColumnEdit = this._XMNR;
            this.treeListColumn1.FieldName = "m_name";
            this.treeListColumn1.MinWidth = 27;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Width = 128;
            // 
            // _XMNR
            // 
            this._XMNR.Name = "_XMNR";
            // 
            // CheckEditForisProvisional
            // 
            this.CheckEditForisProvisional.AutoHeight = false;
            this.CheckEditForisProvisional.Name = "CheckEditForisProvisional";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemRadioGroup1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.repositoryItemRadioGroup1.AutoHeight = false;
            this.repositoryItemRadioGroup1.Columns = 3;
            this.repositoryItemRadioGroup1.GlyphAlignment = DevExpress.Utils.Locations.Top;
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "简化版"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "标准版"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "完整版")});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // riNone
            // 
            this.riNone.AutoHeight = false;
            this.riNone.AutoWidthInEditor = true;
            this.riNone.Name = "riNone";
            // 
            // treeListBand17
            // 
            this.treeListBand17.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand17.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand17.Caption = "绘制工作内容";
            this.treeListBand17.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand18});
            this.treeListBand17.Name = "treeListBand17";
            this.treeListBand17.ShowCaption = false;
            this.treeListBand17.Width = 70;
            // 
            // treeListBand18
            // 
            this.treeListBand18.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand18.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand18.Caption = "措施项目";
            this.treeListBand18.Columns.Add(this.treeListColumn2);
            this.treeListBand18.Name = "treeListBand18";
            this.treeListBand18.ShowCaption = false;
            this.treeListBand18.Width = 70;
            // 
            // treeListBand19
            // 
            this.treeListBand19.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand19.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand19.Caption = "工程规模";
            this.treeListBand19.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand20});
            this.treeListBand19.Name = "treeListBand19";
            this.treeListBand19.ShowCaption = false;
            this.treeListBand19.Visible = false;
            this.treeListBand19.Width = 70;
            // 
            // treeListBand20
            // 
            this.treeListBand20.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand20.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand20.Caption = "费用";
            this.treeListBand20.Columns.Add(this.treeListColumn3);
            this.treeListBand20.Name = "treeListBand20";
            this.treeListBand20.ShowCaption = false;
            this.treeListBand20.Width = 70;
            // 
            // treeListBand21
            // 
            this.treeListBand21.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand21.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand21.Caption = "无异价人材机";
            this.treeListBand21.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand22});
            this.treeListBand21.Name = "treeListBand21";
            this.treeListBand21.ShowCaption = false;
            this.treeListBand21.Width = 70;
            // 
            // treeListBand22
            // 
            this.treeListBand22.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand22.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand22.Caption = "费用";
            this.treeListBand22.Columns.Add(this.treeListColumn4);
            this.treeListBand22.Name = "treeListBand22";
            this.treeListBand22.ShowCaption = false;
            this.treeListBand22.Width = 70;
            // 
            // treeListBand9
            // 
            this.treeListBand9.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand9.Caption = "暂定服务项目";
            this.treeListBand9.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand10});
            this.treeListBand9.Name = "treeListBand9";
            this.treeListBand9.ShowCaption = false;
            this.treeListBand9.Width = 70;
            // 
            // treeListBand10
            // 
            this.treeListBand10.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand10.Caption = "服务项目";
            this.treeListBand10.Columns.Add(this.treeListColumn5);
            this.treeListBand10.Name = "treeListBand10";
            this.treeListBand10.ShowCaption = false;
            this.treeListBand10.Width = 70;
            // 
            // treeListBand23
            // 
            this.treeListBand23.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand23.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand23.Caption = "暂定人材机";
            this.treeListBand23.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand24});
            this.treeListBand23.Name = "treeListBand23";
            this.treeListBand23.ShowCaption = false;
            this.treeListBand23.Width = 70;
            // 
            // treeListBand24
            // 
            this.treeListBand24.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand24.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand24.Caption = "费用";
            this.treeListBand24.Columns.Add(this.treeListColumn6);
            this.treeListBand24.Name = "treeListBand24";
            this.treeListBand24.ShowCaption = false;
            this.treeListBand24.Width = 70;
            // 
            // treeListBand3
            // 
            this.treeListBand3.Caption = "绘制工作内容";
            this.treeListBand3.Columns.Add(this.treeListColumn2);
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand3.ShowCaption = false;
            this.treeListBand3.Width = 60;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn2.Caption = "Column2";
            this.treeListColumn2.ColumnEdit = this.repositoryItemRadioGroup1;
            this.treeListColumn2.FieldName = "ListGraphicWork";
            this.treeListColumn2.MinWidth = 27;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Width = 60;
            // 
            // treeListBand13
            // 
            this.treeListBand13.Caption = "工程规模";
            this.treeListBand13.Columns.Add(this.treeListColumn3);
            this.treeListBand13.Name = "treeListBand13";
            this.treeListBand13.ShowCaption = false;
            this.treeListBand13.Width = 120;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn3.Caption = "Column3";
            this.treeListColumn3.FieldName = "GongchengGuimo";
            this.treeListColumn3.MinWidth = 48;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Width = 120;
            // 
            // treeListBand4
            // 
            this.treeListBand4.Caption = "费用";
            this.treeListBand4.Columns.Add(this.treeListColumn4);
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand4.ShowCaption = false;
            this.treeListBand4.Width = 60;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn4.Caption = "Column5";
            this.treeListColumn4.FieldName = "Fee";
            this.treeListColumn4.MinWidth = 50;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Width = 60;
            // 
            // treeListBand5
            // 
            this.treeListBand5.Caption = "无异价人材机";
            this.treeListBand5.Columns.Add(this.treeListColumn5);
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand5.ShowCaption = false;
            this.treeListBand5.Width = 60;
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn5.Caption = "Column4";
            this.treeListColumn5.FieldName = "Fee5";
            this.treeListColumn5.MinWidth = 50;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Width = 60;
            // 
            // treeListBand6
            // 
            this.treeListBand6.Caption = "费用";
            this.treeListBand6.Columns.Add(this.treeListColumn6);
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand6.ShowCaption = false;
            this.treeListBand6.Width = 60;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumn6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumn6.Caption = "Column6";
            this.treeListColumn6.FieldName = "Fee6";
            this.treeListColumn6.MinWidth = 50;
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Width = 60;
            // 
            // treeListBand2
            // 
            this.treeListBand2.Caption = "是否需提交甲方";
            this.treeListBand2.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand3});
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand2.ShowCaption = false;
            this.treeListBand2.Visible = false;
            this.treeListBand2.Width = 60;
            // 
            // treeListBand7
            // 
            this.treeListBand7.Caption = "暂定服务项目";
            this.treeListBand7.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand11,
            this.treeListBand12});
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand7.ShowCaption = false;
            this.treeListBand7.Width = 120;
            // 
            // treeListBand11
            // 
            this.treeListBand11.Caption = "服务项目";
            this.treeListBand11.Columns.Add(this.treeListColumn4);
            this.treeListBand11.Name = "treeListBand11";
            this.treeListBand11.ShowCaption = false;
            this.treeListBand11.Width = 60;
            // 
            // treeListBand12
            // 
            this.treeListBand12.Caption = "人工";
            this.treeListBand12.Columns.Add(this.treeListColumn5);
            this.treeListBand12.Name = "treeListBand12";
            this.treeListBand12.ShowCaption = false;
            this.treeListBand12.Width = 60;
            // 
            // treeListBand15
            // 
            this.treeListBand15.Caption = "无异价人材机";
            this.treeListBand15.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand16});
            this.treeListBand15.Name = "treeListBand15";
            this.treeListBand15.ShowCaption = false;
            this.treeListBand15.Width = 60;
            // 
            // treeListBand16
            // 
            this.treeListBand16.Caption = "人工";
            this.treeListBand16.Columns.Add(this.treeListColumn6);
            this.treeListBand16.Name = "treeListBand16";
            this.treeListBand16.ShowCaption = false;
            this.treeListBand16.Width = 60;
            // 
            // treeListBand25
            // 
            this.treeListBand25.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand25.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand25.Caption = "绘制工作内容";
            this.treeListBand25.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand26});
            this.treeListBand25.Name = "treeListBand25";
            this.treeListBand25.ShowCaption = false;
            this.treeListBand25.Width = 60;
            // 
            // treeListBand26
            // 
            this.treeListBand26.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand26.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand26.Caption = "绘制工作内容";
            this.treeListBand26.Columns.Add(this.treeListColumn2);
            this.treeListBand26.Name = "treeListBand26";
            this.treeListBand26.ShowCaption = false;
            this.treeListBand26.Width = 60;
            // 
            // treeListBand27
            // 
            this.treeListBand27.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand27.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand27.Caption = "工程规模";
            this.treeListBand27.Children.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand28});
            this.treeListBand27.Name = "treeListBand27";
            this.treeListBand27.ShowCaption = false;
            this.treeListBand27.Width = 120;
            // 
            // treeListBand28
            // 
            this.treeListBand28.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand28.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand28.Caption = "工程规模";
            this.treeListBand28.Columns.Add(this.treeListColumn3);
            this.treeListBand28.Name = "treeListBand28";
            this.treeListBand28.ShowCaption = false;
            this.treeListBand28.Width = 120;
            // 
            // treeListBand14
            // 
            this.treeListBand14.Caption = "费用";
            this.treeListBand14.Columns.Add(this.treeListColumn6);
            this.treeListBand14.Name = "treeListBand14";
            this.treeListBand14.ShowCaption = false;
            this.treeListBand14.Width = 60;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.BackgroundImage")));
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Location = new System.Drawing.Point(184, 27);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(41, 17);
            this.btnRefresh.TabIndex = 24;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbExpand,
            this.tsddbCollapse});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1029, 25);
            this.toolStrip1.TabIndex = 25;
            // 
            // tsddbExpand
            // 
            this.tsddbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbExpand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExpandDoc,
            this.tsbExpandDw,
            this.tsbExpandDx});
            this.tsddbExpand.Image = global::RaldaZa.Properties.Resources.collapseall;
            this.tsddbExpand.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsddbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbExpand.Name = "tsddbExpand";
            this.tsddbExpand.Size = new System.Drawing.Size(51, 22);
            this.tsddbExpand.Text = "展开";
            // 
            // tsbExpandDoc
            // 
            this.tsbExpandDoc.Name = "1";
            this.tsbExpandDoc.Size = new System.Drawing.Size(110, 22);
            this.tsbExpandDoc.Text = "项目";
            this.tsbExpandDoc.Click += new System.EventHandler(this.ExpandNode_Click);
            // 
            // tsbExpandDw
            // 
            this.tsbExpandDw.Name = "2";
            this.tsbExpandDw.Size = new System.Drawing.Size(110, 22);
            this.tsbExpandDw.Text = "单位工程";
            this.tsbExpandDw.Click += new System.EventHandler(this.ExpandNode_Click);
            // 
            // tsbExpandDx
            // 
            this.tsbExpandDx.Name = "3";
            this.tsbExpandDx.Size = new System.Drawing.Size(110, 22);
            this.tsbExpandDx.Text = "单项工程";
            this.tsbExpandDx.Click += new System.EventHandler(this.ExpandNode_Click);
            // 
            // tsddbCollapse
            // 
            this.tsddbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbCollapse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCollapseDoc,
            this.tsbCollapseDw,
            this.tsbCollapseDx});
            this.tsddbCollapse.Image = global::RaldaZa.Properties.Resources.collapsenodes;
            this.tsddbCollapse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsddbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbCollapse.Name = "tsddbCollapse";
            this.tsddbCollapse.Size = new System.Drawing.Size(51, 22);
            this.tsddbCollapse.Text = "隐藏";
            // 
            // tsbCollapseDoc
            // 
            this.tsbCollapseDoc.Name = "1";
            this.tsbCollapseDoc.Size = new System.Drawing.Size(110, 22);
            this.tsbCollapseDoc.Text = "项目";
            this.tsbCollapseDoc.Click += new System.EventHandler(this.CollapseNode_Click);
            // 
            // tsbCollapseDw
            // 
            this.tsbCollapseDw.Name = "2";
            this.tsbCollapseDw.Size = new System.Drawing.Size(110, 22);
            this.tsbCollapseDw.Text = "单位工程";
            this.tsbCollapseDw.Click += new System.EventHandler(this.CollapseNode_Click);
            // 
            // tsbCollapseDx
            // 
            this.tsbCollapseDx.Name = "3";
            this.tsbCollapseDx.Size = new System.Drawing.Size(110, 22);
            this.tsbCollapseDx.Text = "单项工程";
            this.tsbCollapseDx.Click += new System.EventHandler(this.CollapseNode_Click);
            // 
            // 工程节点统计信息窗口
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1029, 498);
            this.Controls.Add(this.tlBatchConfigs);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnRefresh);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "工程节点统计信息窗口";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工程节点统计信息";
            ((System.ComponentModel.ISupportInitialize)(this.tlBatchConfigs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._XMNR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditForisProvisional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNone)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Image list assigned to the tree's SelectImageList; its three image keys are set in
        /// InitializeComponent.
        /// </summary>
        public System.Windows.Forms.ImageList imgList1;
        /// <summary>
        /// The tree filled by InitCatalogs. Its columns' field names, m_name, ListGraphicWork,
        /// GongchengGuimo, Fee, Fee5 and Fee6, are the cell keys that InitCatalogs and InitNodeData
        /// write into.
        /// </summary>
        public cxTreeList tlBatchConfigs;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand1;
        private TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMNR;
        private TreeListBand treeListBand14;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForisProvisional;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand21;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand23;
        private TreeListBand treeListBand24;
        private TreeListColumn treeListColumn2;
        private TreeListBand treeListBand25;
        private TreeListColumn treeListColumn3;
        private TreeListBand treeListBand26;
        private TreeListColumn treeListColumn4;
        private TreeListBand treeListBand27;
        private TreeListColumn treeListColumn5;
        private TreeListBand treeListBand28;
        private TreeListColumn treeListColumn6;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton tsddbCollapse;
        private System.Windows.Forms.ToolStripDropDownButton tsddbExpand;
        private System.Windows.Forms.ToolStripMenuItem tsbExpandDx;
        private System.Windows.Forms.ToolStripMenuItem tsbExpandDw;
        private System.Windows.Forms.ToolStripMenuItem tsbCollapseDx;
        private System.Windows.Forms.ToolStripMenuItem tsbCollapseDw;
        private System.Windows.Forms.ToolStripMenuItem tsbExpandDoc;
        private System.Windows.Forms.ToolStripMenuItem tsbCollapseDoc;
        /// <summary>
        /// Holds one catalog's counts while InitNodeData runs. The counts are copied into the row
        /// cells, and the object itself is not kept.
        /// </summary>
        private class NodeData : Element
        {
            /// <summary>
            /// 获取或设置 目录
            /// </summary>
            public GcCatalog Catalog { get; set; }
            /// <summary>
            /// 获取或设置 清单数量
            /// </summary>
            public int CountOfQd { get; set; }
            /// <summary>
            /// 获取或设置 定额数量
            /// </summary>
            public int CountOfDe { get; set; }
            /// <summary>
            /// Holds the count read under the "分项工程" key.
            /// </summary>
            public int CountOfFx { get; set; }
            /// <summary>
            /// 获取或设置 单位工程数量
            /// </summary>
            public int CountOfDw { get; set; }
            /// <summary>
            /// 获取或设置 单项工程数量
            /// </summary>
            public int CountOfDx { get; set; }
        }

        /// <summary>
        /// The catalogs shown under a catalog's row: its sub-catalogs, in their order.
        /// </summary>
        private List<GcCatalog> getViewCatalogs(GcCatalog catalog)
        {
            // Children are neither filtered nor sorted here, unlike the roots, which InitCatalogs
            // orders by Code.
            return catalog.Catalogs;
        }

        /// <summary>
        /// Fills a catalog's row with its counts, counted anew each time the tree is built: the single
        /// projects, unit projects and sub-item catalogs below it, and its bill items and rations.
        /// </summary>
        private void InitNodeData(TreeListNode node, GcCatalog catalog)
        {
            // Counting runs first so that NodeCounts holds current values when it is read just
            // below.
            catalog.DoCountCommand();
            NodeData data = new NodeData
            {
                Catalog = catalog,
                CountOfDx = catalog.NodeCounts["单项工程"],
                CountOfDw = catalog.NodeCounts["单位工程"],
                CountOfFx = catalog.NodeCounts["分项工程"],
                CountOfQd = catalog.NodeCounts["清单"],
                CountOfDe = catalog.NodeCounts["定额"],
            };
            // The cell keys are column field names, not descriptions of the values. For a catalog
            // whose NodeCounts give 2 under "单项工程" and 5 under "单位工程", ListGraphicWork shows 2 and
            // GongchengGuimo shows 5, while Fee, Fee5 and Fee6 take the "分项工程", "清单" and "定额"
            // counts.
            node["ListGraphicWork"] = data.CountOfDx;
            node["GongchengGuimo"] = data.CountOfDw;
            node["Fee"] = data.CountOfFx;
            node["Fee5"] = data.CountOfQd;
            node["Fee6"] = data.CountOfDe;
        }
    }
}
