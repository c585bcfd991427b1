/*
 * Builds and runs a fee-settings page with three trees: the template's fee rows (treeListTYQF,
 * exposed as ZhfyTreeList), the unit-price totals (treeListFYTJ, as Zhdj_TreeList) and the rate
 * rows (treeListQGF, as QdGridView). Init hooks the workspace's catalog change and calls
 * RefreshData. RefreshData replaces Store with a new BaseFeeConfigStore for the active catalog or
 * the document, and wires the store's Changed and DetailsChanged events to refill the fee and rate
 * trees. Tagged toolbar items go to DoActionClick, and typed cell values pass through
 * PerformValueChange with Store.CreateMemento.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;

using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.TemplateCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.取费设置;
using RaldaZa.QD2013.取费设置.Actions;
using RaldaZa.QD2013.Model.控制价;
using RaldaZa.QD2013.Actions;

namespace RaldaZa.QD2013.FeeConfig
{
    public partial class FeeConfigForm : BaseFeeConfigForm
    {
        private List<FyTable> listOldFyTables = new List<FyTable>();
        private List<FyTable> listNewFyTables = new List<FyTable>();
        private IContainer components;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel1;
        private Label label4;
        private Label label3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXTFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3333333;
        private Panel panel7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colJSS;
        private Panel panel8;
        /// <summary>
        /// The selected category is copied to Store.LbId. The items are FeeCategories, and the
        /// empty string is used when nothing is selected.
        /// </summary>
        private ComboBox cbbZjMb;
        private Label label2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMNR;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTYQFFW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colISDEF;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rIBtnEdtArear;
        private Panel panel6;
        private RepositoryItemComboBox CbbXMNR;
        private RepositoryItemComboBox CbbQFFW;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        public cxTreeList treeListQGF;
        public cxTreeList treeListTYQF;
        public cxTreeList treeListFYTJ;
        #region 主工具栏
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton9;
        #endregion
        #region 分部控制台相关
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButton10;
        private RepositoryItemButtonEdit btnShowForm;
        #endregion
        #region 费用控制台
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private Button button1;
        /// <summary>
        /// Set to Store.TempleteInfo at the end of each RefreshData.
        /// </summary>
        public Label lblExtProps;
        #endregion
        private DevExpress.XtraTreeList.Columns.TreeListBand bindBH;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindMC;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindFL;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindJSS;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindBL;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXMMC;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXMNR;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindTYQFFW;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem4;
        private cxSplitter cxSplitter1;
        private cxSplitter cxSplitter2;
        private ToolStripSeparator toolStripSeparator7;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindLB;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindXTFL;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListCBind3333333;
        private DevExpress.XtraTreeList.Columns.TreeListBand bindISDEF;

        /// <summary>
        /// Only builds the controls. Store stays null until Init calls RefreshData, which is why
        /// the combo handler checks it.
        /// </summary>
        public FeeConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each read builds a new helper over treeListTYQF, so no helper state is kept between
        /// calls. BandHelper2 and BandHelper3 do the same for the other two trees.
        /// </summary>
        FeeConfigBandHelper BandHelper1
        {
            get { return new FeeConfigBandHelper(treeListTYQF); }
        }

        FeeConfigBandHelper BandHelper2
        {
            get { return new FeeConfigBandHelper(treeListFYTJ); }
        }

        FeeConfigBandHelper BandHelper3
        {
            get { return new FeeConfigBandHelper(treeListQGF); }
        }

        private void treeListFYTJ_OnQueryCellOptionsValue(object sender, QueryCellOptionsValueEventArgs e)
        {

        }

        private void treeListFYTJ_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// 综合费用树：通用取费（取费模板的各费用列表与费用）
        /// </summary>
        public override cxTreeList ZhfyTreeList
        {
            get { return treeListTYQF; }
        }

        /// <summary>
        /// 综合单价树：费用统计（综合单价表的费用及金额）
        /// </summary>
        public override cxTreeList Zhdj_TreeList
        {
            get { return treeListFYTJ; }
        }

        /// <summary>
        /// 费率明细树：企管费等费率
        /// </summary>
        public override cxTreeList QdGridView
        {
            get { return treeListQGF; }
        }

        /// <summary>
        /// 取费类别（造价模板下拉框所列）
        /// </summary>
        public static readonly string[] FeeCategories = { "51-2013", "52-2013", "53-2013", "54-2013", "57-2013" };

        /// <summary>
        /// 页在工作区中启动：按当前目录建起数据并示出
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            // The base runs first, because RefreshData below reads Workspace.
            base.Init(workspace);
            // Only a DocumentWorkspace is subscribed here. With any other workspace, a catalog
            // change does not rebuild the page.
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveCatalogChanged += this.Workspace_ActiveCatalogChanged;
            RefreshData();
        }

        /// <summary>
        /// 工作区换了当前目录：按新目录重建
        /// </summary>
        private void Workspace_ActiveCatalogChanged(object sender, System.EventArgs e)
        {
            RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            // The handler added in Init is removed on disposal, so the workspace's event neither
            // keeps this page referenced nor rebuilds it after it is disposed.
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveCatalogChanged -= this.Workspace_ActiveCatalogChanged;
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 按工作区的当前目录（没有时为工程）重建数据：取费模板树、综合单价树与费率明细
        /// </summary>
        public override void RefreshData()
        {
            // The old store's category is carried over, so a rebuild keeps it. On the first run
            // Store is null, so the combo's selection is used, or "" when nothing is selected.
            // Only null is replaced: an old LbId of "" stays "" even if the combo shows "52-2013".
            string lbId = Store == null ? null : Store.LbId;
            // The store targets the active catalog, falls back to the whole document when no
            // catalog is active, and gets null when there is no workspace.
            Store = new BaseFeeConfigStore(Workspace, Workspace == null ? null : Workspace.ActiveCatalog ?? Workspace.Document);
            Store.LbId = lbId ?? (cbbZjMb.SelectedItem as string ?? "");
            // The handlers go on the new store, so later changes to it refill the fee tree and the
            // rate tree without another RefreshData.
            Store.Changed += (sender, e) => FillZhfy();
            Store.DetailsChanged += (sender, e) => FillDetails();
            // The fee tree is filled before RefreshGZInstance. The label is set last so it reads
            // the info after that refresh.
            FillZhfy();
            Store.RefreshGZInstance();
            lblExtProps.Text = Store.TempleteInfo;
        }

        /// <summary>
        /// 页重示：只重画时重画各树，否则按当前目录重建
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false)
        {
            // A repaint only invalidates the three trees and keeps the current store and nodes.
            // Any other call rebuilds everything through RefreshData.
            if (isOnlyRepaint)
            {
                treeListTYQF.Invalidate();
                treeListFYTJ.Invalidate();
                treeListQGF.Invalidate();
            }
            else
                RefreshData();
        }

        /// <summary>
        /// 费率明细树：Store 所示的费率行
        /// </summary>
        private void FillDetails()
        {
            // Old nodes are cleared first so a refill never doubles rows. Each FlItem becomes a
            // top-level node with the row also in Tag, and an empty ShownDetails leaves the tree
            // empty.
            treeListQGF.ClearNodes();
            foreach (FlItem row in Store.ShownDetails)
                treeListQGF.AppendNode(row, null).Tag = row;
        }

        /// <summary>
        /// 一格改过后由通用取费树的帮手处理（名称列作“费用名称”）
        /// </summary>
        private void treeListTYQF_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Edits are ignored on nodes without an Element record and on events with no column.
            var element = e.Node == null ? null : e.Node.DataRecord as Element;
            if (element == null || e.Column == null)
                return;
            // Only the MC column is renamed, to "费用名称". Other field names pass unchanged, so an
            // edit in the rate column hands over "FL".
            BandHelper1.DoAfterSeValue(element, e.Column.FieldName == "MC" ? "费用名称" : e.Column.FieldName);
        }

        /// <summary>
        /// 管理费管理：打开（或再示出）管理费窗口，编辑本页费率表的项目费率、甲供材料费率与取费依据；
        /// 没有目录带费率表时，费率表放到费用表所在的目录上
        /// </summary>
        private void toolStripButton15_Click(object sender, System.EventArgs e)
        {
            // The page's rate table is attached to the tables' owner only when that owner has
            // none. An owner's existing table is left in place.
            if (Store.TablesOwner != null && Store.TablesOwner.FlTable == null)
                Store.TablesOwner.FlTable = Store.FlTable;
            GlfManagerForm form = null;
            // A failure in GetInstance is swallowed and treated like having no instance, so a new
            // window is built below.
            try
            {
                form = GlfManagerForm.GetInstance();
            }
            catch (System.Exception)
            {
            }
            if (form == null || form.IsDisposed)
            {
                form = new GlfManagerForm();
                // This handler is attached only to a window created here. A user close hides the
                // window instead of disposing it, so the next click shows the same instance;
                // closes for other reasons go through.
                form.FormClosing += (s, args) =>
                {
                    if (args.CloseReason == CloseReason.UserClosing)
                    {
                        args.Cancel = true;
                        ((Form)s).Hide();
                    }
                };
            }
            // The window edits the children of Store.FlTable and receives RefreshData, so it can
            // rebuild this page after its changes.
            form.FlList = (FlList)Store.FlTable.GetChildElementList();
            form.Workspace = Workspace;
            form.RefreshData = RefreshData;
            // The window is placed at ShowManangerForm.X and Y and owned by this page's form.
            form.Init(FindForm(), ShowManangerForm.X, ShowManangerForm.Y);
        }

        private void cbbZjMb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Before the first RefreshData there is no store. RefreshData then reads the choice
            // from the combo itself.
            if (Store != null)
                Store.LbId = cbbZjMb.SelectedItem as string ?? "";
        }

        /// <summary>
        /// Lays out the page in code. Buttons with a Tag, split buttons and their tagged menu items
        /// all go to DoActionClick and carry the action name in Tag. The untagged 管理费管理 button has
        /// its own Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            #region 主工具栏：模板的费用
            this.toolStrip1 = new ToolStrip { Name = "toolStrip1", Dock = DockStyle.Top };
            this.toolStripLabel1 = new ToolStripLabel("综合单价取费");
            this.toolStripButton1 = new ToolStripButton("增加") { Tag = "取费设置.增加" };
            this.toolStripButton2 = new ToolStripButton("插入") { Tag = "取费设置.插入" };
            this.toolStripButton3 = new ToolStripButton("增加子项") { Tag = "取费设置.增加子项" };
            this.toolStripButton4 = new ToolStripButton("删除") { Tag = "取费设置.删除" };
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton5 = new ToolStripButton("上移") { Tag = "取费设置.上移" };
            this.toolStripButton6 = new ToolStripButton("下移") { Tag = "取费设置.下移" };
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton7 = new ToolStripButton("复制") { Tag = "取费设置.复制" };
            this.toolStripButton8 = new ToolStripButton("粘帖") { Tag = "取费设置.粘帖" };
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripButton9 = new ToolStripButton("重置") { Tag = "取费设置.重置" };
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSplitButton1 = new ToolStripSplitButton("导入") { Tag = "取费设置.导入" };
            this.toolStripMenuItem1 = new ToolStripMenuItem("导入模板文件") { Tag = "取费设置.导入" };
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripMenuItem2 = new ToolStripMenuItem("导入云模板") { Tag = "取费设置.导入云模板" };
            this.toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem1, this.toolStripSeparator5, this.toolStripMenuItem2 });
            this.toolStripSplitButton2 = new ToolStripSplitButton("导出") { Tag = "取费设置.导出" };
            this.toolStripMenuItem3 = new ToolStripMenuItem("导出模板文件") { Tag = "取费设置.导出" };
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripMenuItem4 = new ToolStripMenuItem("导出到云平台") { Tag = "取费设置.导出到云平台" };
            this.toolStripSplitButton2.DropDownItems.AddRange(new ToolStripItem[] { this.toolStripMenuItem3, this.toolStripSeparator6, this.toolStripMenuItem4 });
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1, this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripButton4,
                this.toolStripSeparator1, this.toolStripButton5, this.toolStripButton6, this.toolStripSeparator2,
                this.toolStripButton7, this.toolStripButton8, this.toolStripSeparator3, this.toolStripButton9,
                this.toolStripSeparator7, this.toolStripSplitButton1, this.toolStripSplitButton2 });
            #endregion
            #region 分部控制台：模板详细
            this.toolStrip2 = new ToolStrip { Name = "toolStrip2", Dock = DockStyle.Top };
            this.toolStripLabel2 = new ToolStripLabel("取费类别");
            this.toolStripLabel3 = new ToolStripLabel("");
            this.toolStripButton10 = new ToolStripButton("模板详细") { Tag = "取费设置.模板详细" };
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripLabel2, this.toolStripLabel3, this.toolStripButton10 });
            #endregion
            #region 费用控制台：费率表
            this.toolStrip3 = new ToolStrip { Name = "toolStrip3", Dock = DockStyle.Top };
            this.toolStripButton11 = new ToolStripButton("管理费调整") { Tag = "费率表.管理费调整" };
            this.toolStripButton12 = new ToolStripButton("使用系统费率") { Tag = "费率表.使用系统费率" };
            this.toolStripButton13 = new ToolStripButton("应用于本单位工程") { Tag = "费率表.应用于本单位工程" };
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripButton14 = new ToolStripButton("统一综合单价") { Tag = "取费设置.统一综合单价" };
            this.toolStripButton15 = new ToolStripButton("管理费管理") { Name = "toolStripButton15" };
            this.toolStripButton15.Click += this.toolStripButton15_Click;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.toolStripButton11, this.toolStripButton12, this.toolStripButton13, this.toolStripSeparator4, this.toolStripButton14, this.toolStripButton15 });
            #endregion
            foreach (ToolStrip strip in new[] { this.toolStrip1, this.toolStrip2, this.toolStrip3 })
                foreach (ToolStripItem item in strip.Items)
                {
                    if (item is ToolStripButton && item.Tag != null)
                        item.Click += this.DoActionClick;
                    var split = item as ToolStripSplitButton;
                    if (split != null)
                    {
                        split.ButtonClick += this.DoActionClick;
                        foreach (ToolStripItem menu in split.DropDownItems)
                            if (menu.Tag != null)
                                menu.Click += this.DoActionClick;
                    }
                }
            #region 取费类别
            this.panel8 = new Panel { Name = "panel8", Dock = DockStyle.Top, Height = 28 };
            this.label2 = new Label { Name = "label2", Text = "造价模板", AutoSize = true, Left = 4, Top = 6 };
            this.cbbZjMb = new ComboBox { Name = "cbbZjMb", DropDownStyle = ComboBoxStyle.DropDownList, Left = 70, Top = 2, Width = 160 };
            this.cbbZjMb.Items.AddRange(FeeCategories);
            this.cbbZjMb.SelectedIndexChanged += this.cbbZjMb_SelectedIndexChanged;
            this.lblExtProps = new Label { Name = "lblExtProps", AutoSize = true, Left = 240, Top = 6 };
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.cbbZjMb);
            this.panel8.Controls.Add(this.lblExtProps);
            #endregion
            #region 通用取费（综合费用树）
            this.treeListTYQF = new cxTreeList { Name = "treeListTYQF", Dock = DockStyle.Fill };
            this.colISDEF = this.treeListTYQF.AddColumn("选择", "column_0", 40, true);
            this.colISDEF.Name = "column_0";
            this.colXMMC = this.treeListTYQF.AddColumn("序号", "column_1", 40, true);
            this.colXMMC.Name = "column_1";
            this.colBH = this.treeListTYQF.AddColumn("费用代码", "费用代码", 90, false);
            this.colBH.Name = "column_3";
            this.colMC = this.treeListTYQF.AddColumn("名称", "MC", 180, false, true);
            this.colMC.Name = "column1";
            this.colJSS = this.treeListTYQF.AddColumn("计算基础", "Jsjg", 160, false, true);
            this.colFL = this.treeListTYQF.AddColumn("费率(%)", "FL", 70, false, true);
            this.colXMNR = this.treeListTYQF.AddColumn("金额", "HJ", 90, false);
            this.colXMNR.Name = "column22";
            this.colBL = this.treeListTYQF.AddColumn("键", "column_6", 40, true);
            this.colBL.Name = "column_6";
            this.treeListTYQF.CellValueChanged += this.treeListTYQF_CellValueChanged;
            // A value typed is a step of the history, as the page's commands are (the template's record with it).
            this.treeListTYQF.SetNodeValue += (sender, e) => PerformValueChange((e.Node.DataRecord ?? e.Node.Tag) as Element, e.FieldName, e.Value, e.Column.Caption, Store.CreateMemento);
            this.panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill };
            this.panel1.Controls.Add(this.treeListTYQF);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.toolStrip1);
            #endregion
            #region 费用统计（综合单价树）与企管费等费率
            this.treeListFYTJ = new cxTreeList { Name = "treeListFYTJ", Dock = DockStyle.Fill };
            this.treeListFYTJ.AddColumn("序号", "BL", 60, false);
            this.treeListFYTJ.AddColumn("名称", "MC", 140, false);
            this.treeListFYTJ.AddColumn("金额", "HJ", 80, false);
            this.panel2 = new Panel { Name = "panel2", Dock = DockStyle.Right, Width = 300 };
            this.label3 = new Label { Name = "label3", Text = "综合单价", Dock = DockStyle.Top, Height = 20 };
            this.panel2.Controls.Add(this.treeListFYTJ);
            this.panel2.Controls.Add(this.label3);
            this.treeListQGF = new cxTreeList { Name = "treeListQGF", Dock = DockStyle.Fill };
            this.colLB = this.treeListQGF.AddColumn("名称", "Mc", 160, false);
            this.treeListColumn3333333 = this.treeListQGF.AddColumn("费率(%)", "Fl", 70, false, true);
            this.colXTFL = this.treeListQGF.AddColumn("系统费率", "XtFl", 70, false);
            this.panel3 = new Panel { Name = "panel3", Dock = DockStyle.Bottom, Height = 160 };
            this.label4 = new Label { Name = "label4", Text = "企管费等费率表", Dock = DockStyle.Top, Height = 20 };
            this.panel3.Controls.Add(this.treeListQGF);
            this.panel3.Controls.Add(this.toolStrip3);
            this.panel3.Controls.Add(this.label4);
            this.cxSplitter1 = new cxSplitter { Dock = DockStyle.Right };
            this.cxSplitter2 = new cxSplitter { Dock = DockStyle.Bottom };
            #endregion
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cxSplitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cxSplitter2);
            this.Controls.Add(this.panel3);
            this.Text = "取费设置";
            this.ResumeLayout(false);
        }
    }
}
