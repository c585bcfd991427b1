/*
 * A fee-change wizard dialog. The constructor lists the active catalog's fee rows of one table as
 * checked rows in FyxTreeList, and Init fills treeList1 with the project's catalogs through
 * NodeHelper and FxgcHelper. On 确定, btnOK_Click either hands the rows to FyxBuilder.DoFy for the
 * current catalog or sends them through DoUpdate. DoUpdate gathers target catalogs from treeList1
 * and calls SetFyItems once per target, and SetFyItems picks FyxBuilder or ClFyxBuilder work by
 * document kind and the checked radio buttons. The check boxes of treeList1 are kept consistent by
 * treeList1_AfterCheck, CheckAllChildNodes and CheckParentNode, which react only to user actions.
 */
namespace RaldaZa.QD2013.QdViewShare.Common
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.UIControl;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class UnifyFyFrm : Form
    {
        private IDocumentWorkspace _Workspace;
        private FyTableType _FyType;
        /// <summary>
        /// Read only by btnOK_Click, where true makes 确定 do nothing for a table other than 取费.
        /// </summary>
        private bool _DoQtfChild;
        public static List<TreeListNode> SelectNodes;
        public cxTreeList Treelist;
        private bool IsFirstShowPnlRight;
        private IContainer components;
        private Panel pnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private TreeView treeList1;
        private Panel panel1;
        private Panel pnlRight;
        private GroupBox GbFyfw;
        private RadioButton rbQbFyx;
        private RadioButton rbDqFyx;
        private GroupBox gbXx;
        private CheckBox cbBtbShKzj;
        private CheckBox cbTbFl;
        private Panel pnlFill;
        private Panel pnlLeft;
        private cxSplitter cxSplitterUnifyFy;
        private Label lbl2;
        private RadioButton rbXgFyx;
        private Label lbl4;
        private Label lbl3;
        private cxTreeList FyxTreeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnSelectAll;
        private ToolStripButton tsbtnUnSelectAll;
        private ToolStripButton tsbtnSelectCustomer;
        private GroupBox gbxCzMs;
        private RadioButton rdbAllFyx;
        private RadioButton rdbSelectFyx;
        private RadioButton rdbCzFl;
        private RadioButton rdbXcFl;
        private RadioButton rdbBhFl;
        private Label lbl1;
        private CheckBox checkBox_BTBXFL;
        private CheckBox checkBox_TBXFL;
        private Panel panel_TB;
        private GroupBox gbFwOptions;
        private RadioButton rdbFwOption1;
        private RadioButton rdbFwOption2;
        private RadioButton rdbFwOption3;

        /// <summary>
        /// 费用修改向导 for the fee rows of the given table of the workspace's active catalog: the rows are listed
        /// (checked), and the project's catalogs are the tree the changes may go to.
        /// </summary>
        public UnifyFyFrm(IDocumentWorkspace workspace, FyTableType fyType)
        {
            this.InitializeComponent();
            this._DocumentWorkspace = workspace;
            this.FyType = fyType;
            // Each row is appended at the root with its code and name as the two columns and the
            // FyItem itself under "Tag", which DoGetNodeValue and btnOK_Click read back; every row
            // starts checked.
            foreach (FyItem item in this.GetActiveFyList())
            {
                TreeListNode node = this.FyxTreeList.AppendNode(new object[] { item.BH, item.MC }, null);
                node.SetValue("Tag", item);
                node.Checked = true;
            }
            // Init must come after _DocumentWorkspace is set, since it reads the document's MyWbs.
            this.Init();
        }

        /// <summary>
        /// The fee rows edited: the active catalog's rows of the table (取费: its fee-taking rows); none without them.
        /// </summary>
        private FyList GetActiveFyList()
        {
            // With neither ActiveCatalog nor CurrentCatalog set, the result is an empty FyList,
            // not null, so callers can always enumerate it.
            GcCatalog catalog = this._DocumentWorkspace.ActiveCatalog ?? this._DocumentWorkspace.Document.CurrentCatalog;
            FyList rows = null;
            if (catalog != null)
            {
                rows = (this.FyType == FyTableType.取费) ? catalog.FyItems : ((catalog.FyTables == null) ? null : catalog.GetFyItems(this.FyType));
            }
            return rows ?? new FyList();
        }

        /// <summary>
        /// Takes the fee rows to the catalogs the range option names: 已选项目 the catalogs checked in the
        /// project tree, 仅用于选中的项目 and 所有项目 catalog and every catalog of the tree; each takes them by
        /// SetFyItems. A catalog never takes its own rows.
        /// </summary>
        private void DoUpdate(FyList fyList, GcCatalog catalog, object tag)
        {
            var targets = new List<GcCatalog>();
            // Nested nodes count too, because AllTreeNodes walks the whole tree and not only the
            // top level.
            foreach (TreeNode node in this.AllTreeNodes(this.treeList1.Nodes))
            {
                GcCatalog target = node.Tag as GcCatalog;
                // A node qualifies when it carries a GcCatalog other than the source, when 已选项目 is
                // off or the node is checked, and when 仅用于选中的项目 is off. So with 仅用于选中的项目 no tree
                // node qualifies, and only the source catalog, added below, is changed.
                if ((target != null) && (target != catalog) && (!this.rdbFwOption2.Checked || node.Checked) && !this.rdbFwOption3.Checked)
                {
                    targets.Add(target);
                }
            }
            if (this.rdbFwOption3.Checked && (catalog != null))
            {
                targets.Add(catalog);
            }
            foreach (GcCatalog target in targets)
            {
                // With a null source catalog, each target serves as its own source in SetFyItems.
                this.SetFyItems(catalog ?? target, target);
            }
        }

        /// <summary>
        /// Yields nodes depth-first, each before its children: for A (children A1, A2) and B the
        /// order is A, A1, A2, B. It is lazy, so the tree is read only as the caller enumerates.
        /// </summary>
        private IEnumerable<TreeNode> AllTreeNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in this.AllTreeNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// 措施项目 fees: the catalog's rows of the items' codes take the items' rates; withAdd: a code the
        /// catalog lacks is added.
        /// </summary>
        private void DoQjsdFy(Document document, ElementList<FyItem> items, GcCatalog catalog, bool withAdd)
        {
            // A null items list is passed on as null rather than enumerated.
            FyxBuilder.TakeRates(document, catalog, (items == null) ? null : items.Cast<FyItem>(), withAdd);
        }

        /// <summary>
        /// 项目 fees: the catalog's rows (catalogItems) take the rates of the source rows of their code, only of
        /// the given programs when programs are named; a source row the catalog lacks is added.
        /// </summary>
        private void DoStandardFy(Document document, FyList catalogItems, GcCatalog catalog, List<FyItem> sources, object tag, FyProgramType[] programs)
        {
            // A null programs array keeps every source row; otherwise only rows whose ProgramType
            // is in it stay, e.g. 保留暂列金额类项 keeps the 规费措施项目 and 按计费基础 rows. sources must be
            // non-null, because Where throws on null.
            FyxBuilder.TakeRates(document, catalog, sources.Where(p => (programs == null) || programs.Contains(p.ProgramType)), true);
        }

        /// <summary>
        /// A node the user checks or clears takes its children with it, and its parents follow.
        /// </summary>
        private void treeList1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown, so the
            // cascades below re-enter this handler but stop here instead of spreading again.
            if (e.Action != TreeViewAction.Unknown)
            {
                CheckAllChildNodes(e.Node, e.Node.Checked);
                // Parents are recomputed only under an HlTreeNode parent, because CheckParentNode
                // casts siblings and parents to HlTreeNode.
                if (e.Node.Parent is HlTreeNode)
                {
                    CheckParentNode(e.Node);
                }
            }
        }

        private static void CheckAllChildNodes(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                CheckAllChildNodes(child, isChecked);
            }
        }

        /// <summary>
        /// 全部选择: every fee row is checked.
        /// </summary>
        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            // Rows are all appended at the root, so the top-level Nodes collection reaches each of
            // them.
            foreach (TreeListNode node in this.FyxTreeList.Nodes)
            {
                node.Checked = true;
            }
        }

        /// <summary>
        /// 全部反选: every fee row's check is turned over.
        /// </summary>
        private void tsbtnUnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (TreeListNode node in this.FyxTreeList.Nodes)
            {
                node.Checked = !node.Checked;
            }
        }

        private void gbXx_Paint(object sender, PaintEventArgs e)
        {
            this.GropBoxPaint(sender, e);
        }

        private void gbFyfw_Paint(object sender, PaintEventArgs e)
        {
            this.GropBoxPaint(sender, e);
        }

        /// <summary>
        /// Draws a thin frame round the box.
        /// </summary>
        private void GropBoxPaint(object sender, PaintEventArgs e)
        {
            Control control = sender as Control;
            // Controls 1 pixel wide or high are skipped; lbl1, which is 1 pixel high, is never
            // framed.
            if ((control != null) && (control.Width > 1) && (control.Height > 1))
            {
                // Width − 1 and Height − 1 keep the right and bottom edges inside the drawable
                // area, which runs from 0 to Width − 1.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, control.Width - 1, control.Height - 1);
            }
        }

        /// <summary>
        /// The first matching rule decides. In 保留暂列金额类项 mode with neither keep box ticked, only
        /// checked rows with FL 0 stay. A row with DfSf 1 stays, when either keep box is ticked,
        /// only if it is checked. In 添加现场签证 mode with neither box ticked, only checked rows with
        /// nonzero FL stay. Nodes without an FyItem tag, and rows no rule matches, are not
        /// excluded.
        /// </summary>
        private bool IsFyNodeExcluded(TreeNode n)
        {
            if ((n.Tag != null) && (n.Tag is FyItem))
            {
                if ((this.rdbBhFl.Checked && !this.checkBox_TBXFL.Checked) && !this.checkBox_BTBXFL.Checked)
                {
                    return (((((FyItem) n.Tag).FL == 0) && !n.Checked) || (((FyItem) n.Tag).FL != 0));
                }
                if ((((FyItem) n.Tag).DfSf == 1) && (this.checkBox_TBXFL.Checked || this.checkBox_BTBXFL.Checked))
                {
                    return !n.Checked;
                }
                if ((this.rdbXcFl.Checked && !this.checkBox_TBXFL.Checked) && !this.checkBox_BTBXFL.Checked)
                {
                    return (((((FyItem) n.Tag).FL != 0) && !n.Checked) || (((FyItem) n.Tag).FL == 0));
                }
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The form closes only where DialogResult is set, since the button has no DialogResult of
        /// its own; for a non-取费 table with _DoQtfChild true, the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Fetched again at click time rather than taken from the rows shown.
            FyList fyList = this.GetActiveFyList();
            if (this.FyType == FyTableType.取费)
            {
                // Unless 不调整父费用行的锁价 is ticked, the lock is lifted on what IsBsh(0) returns for
                // every listed row, checked or not.
                if (!this.cbBtbShKzj.Checked)
                {
                    foreach (FyItem item in this.FyxTreeList.Nodes.Select<TreeListNode, FyItem>(delegate (TreeListNode p) {
                        return p["Tag"] as FyItem;
                    }))
                    {
                        item.IsBsh(0).ForEach(p => p.LockModel = false);
                    }
                }
                // 保持父费用行不变, or any custom rows in the list (isQtf), sends the rows to other
                // catalogs through DoUpdate instead of rebuilding the current one.
                if (this.cbTbFl.Checked)
                {
                    this.DoUpdate(fyList, this._DocumentWorkspace.Document.CurrentCatalog, null);
                    base.DialogResult = DialogResult.OK;
                }
                else if (this.isQtf)
                {
                    this.DoUpdate(fyList, this._DocumentWorkspace.Document.CurrentCatalog, null);
                    base.DialogResult = DialogResult.OK;
                }
                else
                {
                    // In 使用指定费用项 mode, DoFy gets the FyItems of the unchecked rows; in any other
                    // mode it gets null.
                    new FyxBuilder(this._DocumentWorkspace.Document, this._DocumentWorkspace.Document.CurrentCatalog).DoFy(fyList, this.rdbSelectFyx.Checked ? (from p in this.FyxTreeList.Nodes where !p.Checked select p into p
                        select p["Tag"] as FyItem).ToList<FyItem>() : null);
                    base.DialogResult = DialogResult.OK;
                }
            }
            else if (!this._DoQtfChild)
            {
                this.DoUpdate(fyList, this._DocumentWorkspace.Document.CurrentCatalog, null);
                base.DialogResult = DialogResult.OK;
            }
        }

        private void checkBox_BTBXFL_Click(object sender, EventArgs e)
        {
            // Ticking 保留标准定额 also ticks 保持子目类别. Setting Checked from code raises no Click, so
            // checkBox_TBXFL_Click does not run and both boxes stay ticked.
            if (this.checkBox_BTBXFL.Checked)
            {
                this.checkBox_TBXFL.Checked = true;
            }
        }

        private void checkBox_TBXFL_Click(object sender, EventArgs e)
        {
            // Ticking 保持子目类别 clears 保留标准定额 and checks every catalog node of treeList1 at every
            // depth.
            if (this.checkBox_TBXFL.Checked)
            {
                this.checkBox_BTBXFL.Checked = false;
                foreach (TreeNode node in this.treeList1.Nodes)
                {
                    // Each top-level node must be an HlTreeNode, or the cast below throws.
                    node.Checked = true;
                    ((HlTreeNode) node).Checked = true;
                    CheckAllChildNodes(node, true);
                }
            }
        }

        /// <summary>
        /// Walks from curNode up to the root. For each parent it counts checked children (num) and
        /// those among them whose NodeState is 选中 (num2); the parent is cleared when none is
        /// checked or exactly one is 选中, and checked otherwise. For example, two checked siblings
        /// with one 选中 give num 2 and num2 1, so the parent is cleared; with none 选中 it is checked.
        /// Every sibling is cast to HlTreeNode.
        /// </summary>
        private static void CheckParentNode(TreeNode curNode)
        {
            if (curNode.Parent != null)
            {
                int num = 0;
                int num2 = 0;
                foreach (TreeNode node in curNode.Parent.Nodes)
                {
                    if (node.Checked)
                    {
                        if (((HlTreeNode) node).NodeState == HlNodeState.选中)
                        {
                            num2++;
                        }
                        num++;
                    }
                }
                if ((num == 0) || (num2 == 1))
                {
                    curNode.Parent.Checked = false;
                }
                else
                {
                    curNode.Parent.Checked = true;
                }
                // The parent's HlParent is then checked exactly when at least one of its own
                // children is checked.
                if (((HlTreeNode) curNode.Parent).HlParent != null)
                {
                    TreeNode hlParent = ((HlTreeNode) curNode.Parent).HlParent;
                    hlParent.Checked = false;
                    foreach (TreeNode node3 in hlParent.Nodes)
                    {
                        if (node3.Checked)
                        {
                            hlParent.Checked = true;
                            break;
                        }
                    }
                }
                CheckParentNode(curNode.Parent);
            }
        }

        /// <summary>
        /// Supplies the row's FyItem as the node value; a node with nothing under "Tag" keeps the
        /// value the event arrived with.
        /// </summary>
        private void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            if ((e.Node as TreeListNode)["Tag"] != null)
            {
                e.NodeValue = (e.Node as TreeListNode)["Tag"];
            }
        }

        /// <summary>
        /// Appends, in list order, the rows with FL 0 whose YsflCustormFlag is false; the target
        /// list is not cleared first.
        /// </summary>
        private void GetFyItemOfCustomFl(FyList FyItems, ElementList<FyItem> CustomFlFyItems)
        {
            foreach (FyItem item in FyItems)
            {
                if ((item.FL == 0) && !item.YsflCustormFlag)
                {
                    CustomFlFyItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Appends the rows whose FL is neither 0 nor 0x62, adding to whatever the list already
        /// holds.
        /// </summary>
        private void GetFyItemOfHaveFl(FyList FyItems, ElementList<FyItem> HaveFlFyItems)
        {
            foreach (FyItem item in FyItems)
            {
                if ((item.FL != 0) && (item.FL != 0x62))
                {
                    HaveFlFyItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Builds the catalog tree into treeList1. Then, for each catalog of MyWbs, it merges
        /// nodeConfig's filters into the root node's filter list and lets FxgcHelper.ShowProgress
        /// add that catalog to the tree.
        /// </summary>
        public void Init()
        {
            this.IsFirstShowPnlRight = true;
            HlTreeNode htn = NodeHelper.BuilderFyTree(this.treeList1.Nodes);
            DoNodeConfig nodeConfig = DataServiceDoNodeModeReg.GetNodeConfig(htn);
            GcCatalog[] myWbs = this._DocumentWorkspace.Document.MyWbs;
            for (int i = 0; i < myWbs.Length; i++)
            {
                foreach (HlNodeFilter filter in nodeConfig.Keys)
                {
                    // The filter list is created on first need; with an empty MyWbs it is never
                    // created.
                    if (htn.HlNodeFilterList == null)
                    {
                        htn.HlNodeFilterList = new Dictionary<HlNodeFilter, object>();
                    }
                    // A filter already present keeps its value, so every pass after the first adds
                    // nothing.
                    if (!htn.HlNodeFilterList.ContainsKey(filter))
                    {
                        htn.HlNodeFilterList.Add(filter, nodeConfig[filter]);
                    }
                }
                FxgcHelper.ShowProgress(this.treeList1, myWbs[i], 0, true, true);
            }
        }

        /// <summary>
        /// These defaults shape the wizard. rbQbFyx starts checked while its group GbFyfw is
        /// hidden; gbXx and rdbFwOption1 are hidden; 已选项目 and 使用指定费用项 start checked. lbl1 is added
        /// to GbFyfw and then to gbxCzMs, and since a control has one parent it ends up in gbxCzMs.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.treeList1 = new TreeView();
            this.panel1 = new Panel();
            this.pnlRight = new Panel();
            this.GbFyfw = new GroupBox();
            this.rbQbFyx = new RadioButton();
            this.lbl1 = new Label();
            this.rbDqFyx = new RadioButton();
            this.gbXx = new GroupBox();
            this.cbBtbShKzj = new CheckBox();
            this.cbTbFl = new CheckBox();
            this.pnlFill = new Panel();
            this.gbFwOptions = new GroupBox();
            this.rdbFwOption3 = new RadioButton();
            this.rdbFwOption2 = new RadioButton();
            this.rdbFwOption1 = new RadioButton();
            this.panel_TB = new Panel();
            this.checkBox_BTBXFL = new CheckBox();
            this.checkBox_TBXFL = new CheckBox();
            this.gbxCzMs = new GroupBox();
            this.rdbAllFyx = new RadioButton();
            this.rdbSelectFyx = new RadioButton();
            this.rdbCzFl = new RadioButton();
            this.rdbXcFl = new RadioButton();
            this.rdbBhFl = new RadioButton();
            this.pnlLeft = new Panel();
            this.FyxTreeList = new cxTreeList();
            this.lbl4 = new Label();
            this.lbl3 = new Label();
            this.rbXgFyx = new RadioButton();
            this.toolStrip1 = new ToolStrip();
            this.tsbtnSelectAll = new ToolStripButton();
            this.tsbtnUnSelectAll = new ToolStripButton();
            this.tsbtnSelectCustomer = new ToolStripButton();
            this.cxSplitterUnifyFy = new cxSplitter();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.pnlBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.GbFyfw.SuspendLayout();
            this.gbXx.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.gbFwOptions.SuspendLayout();
            this.panel_TB.SuspendLayout();
            this.gbxCzMs.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.FyxTreeList.BeginInit();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 0x172);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(0x27b, 0x2d);
            this.pnlBottom.TabIndex = 2;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0xc1, 0x10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x48, 0x18);
            this.btnCancel.TabIndex = 0x6d;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Location = new Point(0x7a, 0x10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x48, 0x18);
            this.btnOK.TabIndex = 0x6c;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.treeList1.CheckBoxes = true;
            this.treeList1.FullRowSelect = true;
            this.treeList1.HideSelection = false;
            this.treeList1.Location = new Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.ShowLines = false;
            this.treeList1.Size = new Size(0x99, 0x172);
            this.treeList1.TabIndex = 0;
            this.treeList1.AfterCheck += new TreeViewEventHandler(this.treeList1_AfterCheck);
            this.panel1.Controls.Add(this.pnlRight);
            this.panel1.Controls.Add(this.pnlFill);
            this.panel1.Controls.Add(this.pnlLeft);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x27b, 0x172);
            this.panel1.TabIndex = 12;
            this.pnlRight.Controls.Add(this.GbFyfw);
            this.pnlRight.Controls.Add(this.gbXx);
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Location = new Point(0x142, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(0x139, 0x172);
            this.pnlRight.TabIndex = 13;
            this.pnlRight.Paint += new PaintEventHandler(this.gbXx_Paint);
            this.GbFyfw.Controls.Add(this.rbQbFyx);
            this.GbFyfw.Controls.Add(this.lbl1);
            this.GbFyfw.Controls.Add(this.rbDqFyx);
            this.GbFyfw.Location = new Point(13, 0x93);
            this.GbFyfw.Name = "GbFyfw";
            this.GbFyfw.Size = new Size(0x111, 0x4a);
            this.GbFyfw.TabIndex = 0;
            this.GbFyfw.TabStop = false;
            this.GbFyfw.Text = "范围选项";
            this.GbFyfw.Visible = false;
            this.GbFyfw.Paint += new PaintEventHandler(this.gbFyfw_Paint);
            this.rbQbFyx.AutoSize = true;
            this.rbQbFyx.Checked = true;
            this.rbQbFyx.Location = new Point(8, 0x2f);
            this.rbQbFyx.Name = "rbQbFyx";
            this.rbQbFyx.Size = new Size(0x4f, 0x10);
            this.rbQbFyx.TabIndex = 3;
            this.rbQbFyx.TabStop = true;
            this.rbQbFyx.Text = "使用全部费用项";
            this.rbQbFyx.UseVisualStyleBackColor = true;
            this.rbQbFyx.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rbQbFyx.Click += new EventHandler(this.rbQbFyx_Click);
            this.lbl1.BackColor = Color.FromArgb(0, 0x80, 0xc0);
            this.lbl1.Location = new Point(0, 20);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(0x110, 1);
            this.lbl1.TabIndex = 2;
            this.lbl1.Paint += new PaintEventHandler(this.GropBoxPaint);
            this.rbDqFyx.AutoSize = true;
            this.rbDqFyx.Location = new Point(130, 0x2f);
            this.rbDqFyx.Name = "rbDqFyx";
            this.rbDqFyx.Size = new Size(0x4f, 0x10);
            this.rbDqFyx.TabIndex = 4;
            this.rbDqFyx.TabStop = true;
            this.rbDqFyx.Text = "使用现有费用";
            this.rbDqFyx.UseVisualStyleBackColor = true;
            this.rbDqFyx.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.gbXx.Controls.Add(this.cbBtbShKzj);
            this.gbXx.Controls.Add(this.cbTbFl);
            this.gbXx.FlatStyle = FlatStyle.Flat;
            this.gbXx.ForeColor = SystemColors.Desktop;
            this.gbXx.Location = new Point(13, 0x3f);
            this.gbXx.Margin = new Padding(2);
            this.gbXx.Name = "gbXx";
            this.gbXx.Padding = new Padding(2);
            this.gbXx.Size = new Size(0x111, 0x44);
            this.gbXx.TabIndex = 14;
            this.gbXx.TabStop = false;
            this.gbXx.Text = "选项";
            this.gbXx.Visible = false;
            this.gbXx.Paint += new PaintEventHandler(this.gbFyfw_Paint);
            this.cbBtbShKzj.AutoSize = true;
            this.cbBtbShKzj.Location = new Point(0x20, 0x23);
            this.cbBtbShKzj.Margin = new Padding(2);
            this.cbBtbShKzj.Name = "cbBtbShKzj";
            this.cbBtbShKzj.Size = new Size(0xa6, 0x10);
            this.cbBtbShKzj.TabIndex = 1;
            this.cbBtbShKzj.Text = "不调整父费用行的锁价";
            this.cbBtbShKzj.UseVisualStyleBackColor = true;
            this.cbTbFl.AutoSize = true;
            this.cbTbFl.Location = new Point(8, 12);
            this.cbTbFl.Margin = new Padding(2);
            this.cbTbFl.Name = "cbTbFl";
            this.cbTbFl.Size = new Size(0x6f, 0x10);
            this.cbTbFl.TabIndex = 0;
            this.cbTbFl.Text = "保持父费用行不变";
            this.cbTbFl.UseVisualStyleBackColor = true;
            this.pnlFill.Controls.Add(this.gbFwOptions);
            this.pnlFill.Controls.Add(this.panel_TB);
            this.pnlFill.Controls.Add(this.gbxCzMs);
            this.pnlFill.Dock = DockStyle.Left;
            this.pnlFill.Location = new Point(250, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new Size(0xf8, 0x172);
            this.pnlFill.TabIndex = 14;
            this.pnlFill.Paint += new PaintEventHandler(this.GropBoxPaint);
            this.gbFwOptions.Controls.Add(this.rdbFwOption3);
            this.gbFwOptions.Controls.Add(this.rdbFwOption2);
            this.gbFwOptions.Controls.Add(this.rdbFwOption1);
            this.gbFwOptions.FlatStyle = FlatStyle.Flat;
            this.gbFwOptions.ForeColor = SystemColors.Desktop;
            this.gbFwOptions.Location = new Point(0x16, 0xba);
            this.gbFwOptions.Margin = new Padding(2);
            this.gbFwOptions.Name = "gbFwOptions";
            this.gbFwOptions.Padding = new Padding(2);
            this.gbFwOptions.Size = new Size(270, 0x44);
            this.gbFwOptions.TabIndex = 0x75;
            this.gbFwOptions.TabStop = false;
            this.gbFwOptions.Text = "适用范围";
            this.rdbFwOption3.AutoSize = true;
            this.rdbFwOption3.Location = new Point(0x93, 40);
            this.rdbFwOption3.Margin = new Padding(2);
            this.rdbFwOption3.Name = "rdbFwOption3";
            this.rdbFwOption3.Size = new Size(0x7c, 0x10);
            this.rdbFwOption3.TabIndex = 2;
            this.rdbFwOption3.Text = "仅用于选中的项目";
            this.rdbFwOption3.UseVisualStyleBackColor = true;
            this.rdbFwOption2.AutoSize = true;
            this.rdbFwOption2.Checked = true;
            this.rdbFwOption2.Location = new Point(0x93, 20);
            this.rdbFwOption2.Margin = new Padding(2);
            this.rdbFwOption2.Name = "rdbFwOption2";
            this.rdbFwOption2.Size = new Size(0x3d, 0x10);
            this.rdbFwOption2.TabIndex = 1;
            this.rdbFwOption2.TabStop = true;
            this.rdbFwOption2.Text = "已选项目";
            this.rdbFwOption2.UseVisualStyleBackColor = true;
            this.rdbFwOption2.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rdbFwOption1.AutoSize = true;
            this.rdbFwOption1.Location = new Point(30, 20);
            this.rdbFwOption1.Margin = new Padding(2);
            this.rdbFwOption1.Name = "rdbFwOption1";
            this.rdbFwOption1.Size = new Size(0x3d, 0x10);
            this.rdbFwOption1.TabIndex = 0;
            this.rdbFwOption1.Text = "所有项目";
            this.rdbFwOption1.UseVisualStyleBackColor = true;
            this.rdbFwOption1.Visible = false;
            this.panel_TB.Controls.Add(this.checkBox_BTBXFL);
            this.panel_TB.Controls.Add(this.checkBox_TBXFL);
            this.panel_TB.ForeColor = SystemColors.Desktop;
            this.panel_TB.Location = new Point(0x16, 0x91);
            this.panel_TB.Margin = new Padding(2);
            this.panel_TB.Name = "panel_TB";
            this.panel_TB.Padding = new Padding(2);
            this.panel_TB.Size = new Size(270, 0x1f);
            this.panel_TB.TabIndex = 0x74;
            this.checkBox_BTBXFL.AutoSize = true;
            this.checkBox_BTBXFL.Location = new Point(120, 4);
            this.checkBox_BTBXFL.Margin = new Padding(2);
            this.checkBox_BTBXFL.Name = "checkBox_BTBXFL";
            this.checkBox_BTBXFL.Size = new Size(0x6f, 0x10);
            this.checkBox_BTBXFL.TabIndex = 1;
            this.checkBox_BTBXFL.Text = "保留标准定额";
            this.checkBox_BTBXFL.UseVisualStyleBackColor = true;
            this.checkBox_BTBXFL.Click += new EventHandler(this.checkBox_BTBXFL_Click);
            this.checkBox_TBXFL.AutoSize = true;
            this.checkBox_TBXFL.Location = new Point(0x1d, 4);
            this.checkBox_TBXFL.Margin = new Padding(2);
            this.checkBox_TBXFL.Name = "checkBox_TBXFL";
            this.checkBox_TBXFL.Size = new Size(0x6f, 0x10);
            this.checkBox_TBXFL.TabIndex = 0;
            this.checkBox_TBXFL.Text = "保持子目类别";
            this.checkBox_TBXFL.UseVisualStyleBackColor = true;
            this.checkBox_TBXFL.Click += new EventHandler(this.checkBox_TBXFL_Click);
            this.gbxCzMs.Controls.Add(this.rdbAllFyx);
            this.gbxCzMs.Controls.Add(this.rdbSelectFyx);
            this.gbxCzMs.Controls.Add(this.rdbCzFl);
            this.gbxCzMs.Controls.Add(this.rdbXcFl);
            this.gbxCzMs.Controls.Add(this.rdbBhFl);
            this.gbxCzMs.Controls.Add(this.lbl1);
            this.gbxCzMs.FlatStyle = FlatStyle.Flat;
            this.gbxCzMs.ForeColor = SystemColors.Desktop;
            this.gbxCzMs.Location = new Point(0x16, 0x3c);
            this.gbxCzMs.Margin = new Padding(2);
            this.gbxCzMs.Name = "gbxCzMs";
            this.gbxCzMs.Padding = new Padding(2);
            this.gbxCzMs.Size = new Size(270, 0x4e);
            this.gbxCzMs.TabIndex = 9;
            this.gbxCzMs.TabStop = false;
            this.gbxCzMs.Text = "操作模式";
            this.gbxCzMs.Paint += new PaintEventHandler(this.GropBoxPaint);
            this.rdbAllFyx.AutoSize = true;
            this.rdbAllFyx.Location = new Point(30, 0x30);
            this.rdbAllFyx.Margin = new Padding(2);
            this.rdbAllFyx.Name = "rdbAllFyx";
            this.rdbAllFyx.Size = new Size(0x4f, 0x10);
            this.rdbAllFyx.TabIndex = 8;
            this.rdbAllFyx.Text = "使用所有费用项";
            this.rdbAllFyx.UseVisualStyleBackColor = true;
            this.rdbAllFyx.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rdbAllFyx.Click += new EventHandler(this.rbQbFyx_Click);
            this.rdbSelectFyx.AutoSize = true;
            this.rdbSelectFyx.Checked = true;
            this.rdbSelectFyx.Location = new Point(0x93, 0x30);
            this.rdbSelectFyx.Margin = new Padding(2);
            this.rdbSelectFyx.Name = "rdbSelectFyx";
            this.rdbSelectFyx.Size = new Size(0x4f, 0x10);
            this.rdbSelectFyx.TabIndex = 1;
            this.rdbSelectFyx.TabStop = true;
            this.rdbSelectFyx.Text = "使用指定费用项";
            this.rdbSelectFyx.UseVisualStyleBackColor = true;
            this.rdbSelectFyx.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rdbCzFl.AutoSize = true;
            this.rdbCzFl.Location = new Point(30, 20);
            this.rdbCzFl.Name = "rdbCzFl";
            this.rdbCzFl.Size = new Size(0x59, 0x10);
            this.rdbCzFl.TabIndex = 4;
            this.rdbCzFl.Text = "添加措施类项";
            this.rdbCzFl.UseVisualStyleBackColor = true;
            this.rdbCzFl.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rdbXcFl.AutoSize = true;
            this.rdbXcFl.Location = new Point(0x93, 20);
            this.rdbXcFl.Name = "rdbXcFl";
            this.rdbXcFl.Size = new Size(0x59, 0x10);
            this.rdbXcFl.TabIndex = 3;
            this.rdbXcFl.TabStop = true;
            this.rdbXcFl.Text = "添加现场签证";
            this.rdbXcFl.UseVisualStyleBackColor = true;
            this.rdbXcFl.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rdbBhFl.AutoSize = true;
            this.rdbBhFl.Location = new Point(30, 0x27);
            this.rdbBhFl.Name = "rdbBhFl";
            this.rdbBhFl.Size = new Size(0x71, 0x10);
            this.rdbBhFl.TabIndex = 2;
            this.rdbBhFl.Text = "保留暂列金额类项";
            this.rdbBhFl.UseVisualStyleBackColor = true;
            this.rdbBhFl.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.pnlLeft.Controls.Add(this.FyxTreeList);
            this.pnlLeft.Controls.Add(this.lbl4);
            this.pnlLeft.Controls.Add(this.lbl3);
            this.pnlLeft.Controls.Add(this.rbXgFyx);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(250, 0x172);
            this.pnlLeft.TabIndex = 1;
            this.FyxTreeList.AllowDrop = true;
            this.FyxTreeList.CheckBoxFieldName = "Checked";
            this.FyxTreeList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2 });
            this.FyxTreeList.CompleteExpand = false;
            this.FyxTreeList.EnableDragDrop = false;
            this.FyxTreeList.FullRowSelect = true;
            this.FyxTreeList.IsMoveDragFy = true;
            this.FyxTreeList.Location = new Point(10, 0x2b);
            this.FyxTreeList.Name = "FyxTreeList";
            this.FyxTreeList.OptionsBehavior.Editable = false;
            this.FyxTreeList.ParentFieldName = "ParentSequenceId";
            this.FyxTreeList.SelectImageList = null;
            this.FyxTreeList.ShowCheckboxes = true;
            this.FyxTreeList.SingleBranch = false;
            this.FyxTreeList.Size = new Size(230, 0x141);
            this.FyxTreeList.TabIndex = 0x18;
            this.FyxTreeList.TabStop = false;
            this.FyxTreeList.Tag = GridForm.FyItemTag;
            this.FyxTreeList.TreeViewRoot = false;
            this.FyxTreeList.GetNodeValueEvent += new GetNodeValueEventHandler(this.DoGetNodeValue);
            this.lbl4.AutoSize = true;
            this.lbl4.ForeColor = SystemColors.HotTrack;
            this.lbl4.Location = new Point(0x38, 11);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new Size(120, 12);
            this.lbl4.TabIndex = 0x2a;
            this.lbl4.Text = "(双击编辑预设费用项)";
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new Point(8, 12);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new Size(0x2f, 12);
            this.lbl3.TabIndex = 0x29;
            this.lbl3.Text = "修改方式:";
            this.rbXgFyx.AutoSize = true;
            this.rbXgFyx.Checked = true;
            this.rbXgFyx.Location = new Point(0x8c, 10);
            this.rbXgFyx.Name = "rbXgFyx";
            this.rbXgFyx.Size = new Size(0x41, 0x10);
            this.rbXgFyx.TabIndex = 0x24;
            this.rbXgFyx.TabStop = true;
            this.rbXgFyx.Text = "修改费用项";
            this.rbXgFyx.UseVisualStyleBackColor = true;
            this.rbXgFyx.CheckedChanged += new EventHandler(this.rbDqFyx_CheckedChanged);
            this.rbXgFyx.Click += new EventHandler(this.rbQbFw_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbtnSelectAll, this.tsbtnUnSelectAll, this.tsbtnSelectCustomer });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(0x27b, 0x19);
            this.toolStrip1.TabIndex = 1;
            this.tsbtnSelectAll.Image = global::RaldaZa.QD2013.WorkSpace.Properties.Resources.checked_checkbox;
            this.tsbtnSelectAll.ImageTransparentColor = Color.Magenta;
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Size = new Size(0x4c, 0x16);
            this.tsbtnSelectAll.Text = "全部选择";
            this.tsbtnSelectAll.Click += new EventHandler(this.tsbtnSelectAll_Click);
            this.tsbtnUnSelectAll.Image = global::RaldaZa.QD2013.WorkSpace.Properties.Resources.checked_checkbox;
            this.tsbtnUnSelectAll.ImageTransparentColor = Color.Magenta;
            this.tsbtnUnSelectAll.Name = "tsbtnUnSelectAll";
            this.tsbtnUnSelectAll.Size = new Size(0x4c, 0x16);
            this.tsbtnUnSelectAll.Text = "全部反选";
            this.tsbtnUnSelectAll.Click += new EventHandler(this.tsbtnUnSelectAll_Click);
            this.tsbtnSelectCustomer.Image = global::RaldaZa.QD2013.WorkSpace.Properties.Resources.checked_checkbox;
            this.tsbtnSelectCustomer.ImageTransparentColor = Color.Magenta;
            this.tsbtnSelectCustomer.Name = "tsbtnSelectCustomer";
            this.tsbtnSelectCustomer.Size = new Size(0x67, 0x16);
            this.tsbtnSelectCustomer.Text = "选择自定义费用";
            this.cxSplitterUnifyFy.AutoSizeMaxExtra = 0;
            this.cxSplitterUnifyFy.AutoSizeState = AutoSizeState.Disabled;
            this.cxSplitterUnifyFy.BackColor1 = Color.FromArgb(180, 0xc9, 0xfd);
            this.cxSplitterUnifyFy.BackColor2 = Color.FromArgb(0xb8, 0xdf, 0xfc);
            this.cxSplitterUnifyFy.BackColor3 = Color.FromArgb(250, 250, 250);
            this.cxSplitterUnifyFy.BackColor4 = Color.FromArgb(240, 240, 240);
            this.cxSplitterUnifyFy.Location = new Point(0, 0);
            this.cxSplitterUnifyFy.Name = "cxSplitterUnifyFy";
            this.cxSplitterUnifyFy.Size = new Size(250, 3);
            this.cxSplitterUnifyFy.TabIndex = 13;
            this.cxSplitterUnifyFy.TabStop = false;
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            base.ClientSize = new Size(0x27b, 0x1a5);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.pnlBottom);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = global::RaldaZa.Properties.Resources.计价;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x283, 0x134);
            base.Name = "UnifyFyFrm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "费用修改向导";
            this.pnlBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.GbFyfw.ResumeLayout(false);
            this.GbFyfw.PerformLayout();
            this.gbXx.ResumeLayout(false);
            this.gbXx.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            this.gbFwOptions.ResumeLayout(false);
            this.gbFwOptions.PerformLayout();
            this.panel_TB.ResumeLayout(false);
            this.panel_TB.PerformLayout();
            this.gbxCzMs.ResumeLayout(false);
            this.gbxCzMs.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.FyxTreeList.EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
        }

        private void rbDqFyx_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the options panel only while rbQbFyx is checked.
        /// </summary>
        private void rbQbFw_Click(object sender, EventArgs e)
        {
            this.pnlRight.Visible = this.rbQbFyx.Checked;
        }

        /// <summary>
        /// A RadioButton checks itself before raising Click, so a click on rbQbFyx clears its
        /// group-mate rbDqFyx and hides the panel. rdbAllFyx sits in another group, so after a
        /// click on it the panel follows rbDqFyx as it stands.
        /// </summary>
        private void rbQbFyx_Click(object sender, EventArgs e)
        {
            this.pnlRight.Visible = this.rbDqFyx.Checked;
        }

        /// <summary>
        /// Checks FyItem-tagged nodes and descends only through them, so a subtree under any other
        /// node is left alone. Each such node's HlParent is checked too, and every FyItem node is
        /// cast to HlTreeNode.
        /// </summary>
        private void SelectAllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is FyItem)
                {
                    node.Checked = true;
                    this.SelectAllNodes(node.Nodes);
                    if ((((HlTreeNode) node).HlParent != null) && !((HlTreeNode) node).HlParent.Checked)
                    {
                        ((HlTreeNode) node).HlParent.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Catalog is the catalog to change and ActiveCatalog the source; a 清单 document counts as
        /// 项目. With rbQbFyx checked, which is its starting state, the mode buttons are not read: a
        /// 项目 catalog is refreshed by FyAll, and a 措施项目 catalog re-takes its own rows' rates
        /// without adding. Otherwise the mode picks the source rows and the program filter below.
        /// </summary>
        private void SetFyItems(GcCatalog ActiveCatalog, GcCatalog Catalog)
        {
            ElementList<FyItem> fyItems = null;
            FyProgramType[] fyPrograms = null;
            // For the 清单 table of a Qjsd document, the target first takes the document's own fee
            // rows through ClFyxBuilder, whatever the options.
            if ((this.FyType == FyTableType.清单) && this._DocumentWorkspace.Document.IsQjsdDoc)
            {
                new ClFyxBuilder(this._DocumentWorkspace.Document, Catalog).DoClFy(this._DocumentWorkspace.Document.FyItems);
            }
            elemType type = (this._DocumentWorkspace.Document.Kind == elemType.清单) ? elemType.项目 : this._DocumentWorkspace.Document.Kind;
            if (this.rbQbFyx.Checked)
            {
                if (type == elemType.项目)
                {
                    new FyxBuilder(this._DocumentWorkspace.Document, Catalog).FyAll();
                }
                else if (type == elemType.措施项目)
                {
                    this.DoQjsdFy(this._DocumentWorkspace.Document, Catalog.FyItems, Catalog, false);
                }
            }
            else
            {
                // 现场签证 and 所有费用项 use the target's own rows; the 措施 and 保留 modes use the source's
                // rows, narrowed to four or two program types.
                if (this.rdbXcFl.Checked || this.rdbAllFyx.Checked)
                {
                    fyItems = Catalog.FyItems;
                }
                else if (this.rdbCzFl.Checked)
                {
                    fyItems = ActiveCatalog.FyItems;
                    fyPrograms = new FyProgramType[] { FyProgramType.规费措施项目, FyProgramType.按计费基础, FyProgramType.指定系数相乘, FyProgramType.指定系数相加 };
                }
                else if (this.rdbBhFl.Checked)
                {
                    fyItems = ActiveCatalog.FyItems;
                    fyPrograms = new FyProgramType[] { FyProgramType.规费措施项目, FyProgramType.按计费基础 };
                }
                switch (type)
                {
                    case elemType.项目:
                        this.DoStandardFy(this._DocumentWorkspace.Document, Catalog.FyItems, Catalog, fyItems.ToList<FyItem>(), null, fyPrograms);
                        break;

                    case elemType.措施项目:
                        // For 措施项目 the rows go to ActiveCatalog, the source, not to Catalog; kinds
                        // other than 项目 and 措施项目 change nothing here.
                        this.DoQjsdFy(this._DocumentWorkspace.Document, fyItems, ActiveCatalog, false);
                        return;
                }
            }
        }

        public IDocumentWorkspace _DocumentWorkspace
        {
            get
            {
                return this._Workspace;
            }
            set
            {
                this._Workspace = value;
            }
        }

        public FyTableType FyType
        {
            get
            {
                return this._FyType;
            }
            set
            {
                this._FyType = value;
            }
        }

        /// <summary>
        /// True once the list holds any custom node; btnOK_Click then routes a 取费 table through
        /// DoUpdate.
        /// </summary>
        private bool isQtf
        {
            get
            {
                return (this.FyxTreeList.CustomNodes.Count > 0);
            }
        }
    }
}
