/*
 * Searches the material summary rows (ClHzItem) of the workspace's summary page and lets the user
 * bulk-edit the results. GetForm keeps one shared instance. The workspace constructor takes the
 * active MaterialSummaryForm and its list. FindData picks either the page's selection or the whole
 * list, filters it with FilterCl and binds the result to treeListClHz, whose GetNodeValue and
 * SetNodeValue handlers map column field names to ClHzItem members. The toolbar actions change XZ,
 * IsZycl or XGBJ on the items themselves, double-click hands one item to FocusNodeAction, and
 * closing the window redraws the summary page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.Extension;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Single-instance search window over the material summary. MaterialSummaryForm must be
    /// assigned before searching, running a batch action or closing.
    /// </summary>
    public class 材料搜索过滤窗体 : Form
    {
        readonly IDocumentWorkspace _workspace;

        /// <summary>
        /// The one instance GetForm hands out, shared across calls. A disposed instance counts as
        /// absent, so closing the window lets the next GetForm build a fresh one.
        /// </summary>
        static 材料搜索过滤窗体 _form = null;
        /// <summary>
        /// Builds only the controls. MaterialSummaryForm and ClHzList stay null here, so they must
        /// be assigned before FindData, a batch action or a double-click runs.
        /// </summary>
        public 材料搜索过滤窗体()
        {
            InitializeComponent();
        }

        public 材料搜索过滤窗体(IDocumentWorkspace workspace)
            : this()
        {
            this._workspace = workspace;
            // The window searches the summary page the workspace shows.
            this.MaterialSummaryForm = workspace.ActiveExpansionView as MaterialSummaryForm;
            // ClHzList is read from the page once, here. When the active view is not a
            // MaterialSummaryForm, both properties stay null.
            this.ClHzList = this.MaterialSummaryForm == null ? null : this.MaterialSummaryForm.ClHzList;
        }

        /// <summary>
        /// A form is created, shown owned by workspace.MainForm and placed only on the first call
        /// or after disposal. Later calls reuse it and ignore workspace.
        /// </summary>
        public static 材料搜索过滤窗体 GetForm(IDocumentWorkspace workspace)
        {
            // A disposed form cannot be shown again, so it is replaced rather than reused.
            if (_form == null || _form.IsDisposed)
            {
                _form = new 材料搜索过滤窗体(workspace);
                // MainForm must be a Form, or the cast throws.
                var dominant = (Form)workspace.App.MainForm;
                // Showing with an owner keeps the window above the main form. Location is set
                // after Show, and because StartPosition is Manual the point (488, 218) is kept as
                // given.
                _form.Show(dominant);
                _form.Location = new System.Drawing.Point(488, 218);
            }
            // On repeated calls this only brings the existing window to the front.
            _form.Activate();
            return _form;
        }

        /// <summary>
        /// Does nothing when no instance exists or it is already disposed. Closing the form runs
        /// the FormClosed restore.
        /// </summary>
        public static void CloseInstance()
        {
            if (_form != null && _form.IsDisposed == false)
            {
                _form.Close();
            }
        }

        /// <summary>
        /// Writes grid values back to the node. SJ is set only for a non-empty value, since
        /// Convert.ToDecimal of "" throws. Convert.ToString of null is also "", so null is skipped
        /// too. Unlisted fields are ignored.
        /// </summary>
        private void DoSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "CLBH":
                    // Every listed field except SJ is written back as it arrives, with no
                    // conversion.
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "CLLB":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "MC":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "GG":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "DW":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "ZYCL":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "JE":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "XZ":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "PP":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "SL":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "TAXRATE":
                    e.Node.SetValue(e.Column, e.ItemValue);
                    break;
                case "SJ":
                    // For example, "12.5" is stored as 12.5m, while a non-numeric string such as
                    // "abc" makes Convert.ToDecimal throw.
                    if (Convert.ToString(e.ItemValue) != string.Empty)
                    {
                        e.Node.SetValue(e.Column, Convert.ToDecimal(e.ItemValue));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies cell values from the ClHzItem behind each node; ZYCL is its 主要材料 mark
        /// (IsZycl). With no node or column, or a field not listed here such as GYFS, NodeValue
        /// stays unset.
        /// </summary>
        private void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem item = new RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem();
            if (e.Node != null && e.Column != null)
            {
                // The record must be a ClHzItem, because the direct cast throws for any other
                // type. A null record reaches the switch, where member access on it throws.
                item = (RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem)treeListClHz.GetDataRecordByNode(e.Node);
                switch (e.Column.FieldName)
                {
                    case "CLBH":
                        e.NodeValue = item.CLBH;
                        break;
                    case "CLLB":
                        e.NodeValue = item.CLLB;
                        break;
                    case "MC":
                        e.NodeValue = item.MC;
                        break;
                    case "GG":
                        e.NodeValue = item.GG;
                        break;
                    case "DW":
                        e.NodeValue = item.DW;
                        break;
                    case "ZYCL":
                        e.NodeValue = item.IsZycl;
                        break;
                    case "JE":
                        e.NodeValue = item.JE;
                        break;
                    case "XZ":
                        e.NodeValue = item.XZ;
                        break;
                    case "PP":
                        e.NodeValue = item.PP;
                        break;
                    case "SL":
                        e.NodeValue = item.SL;
                        break;
                    case "TAXRATE":
                        e.NodeValue = item.TAXRATE;
                        break;
                    case "SJ":
                        e.NodeValue = item.SJ;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 传入表格的值
        /// </summary>
        public IEnumerable<ClHzItem> ClHzList { get; set; }
        /// <summary>
        /// When null, double-clicking a row does nothing.
        /// </summary>
        public Action<ClHzItem> FocusNodeAction { get; set; }
        /// <summary>
        /// The summary page whose ClHzList, OperatingTreeList and RefreshView this window uses. The
        /// workspace constructor sets it, and code outside the class can set it only within the
        /// assembly.
        /// </summary>
        public MaterialSummaryForm MaterialSummaryForm { get; internal set; }

        /// <summary>
        /// Above 4000 summary rows, FindData and both batch methods work on the whole project instead
        /// of the selection.
        /// </summary>
        private bool IsBigGC()
        {
            // Counts the page's full list, not the selection or the filtered grid, so exactly 4000
            // rows still counts as a small project.
            return MaterialSummaryForm.ClHzList.Count > 4000;
        }

        /// <summary>
        /// The rows selected in the summary page; all its rows when none is selected.
        /// </summary>
        private List<ClHzItem> GetSelectionCLHZList()
        {
            var tree = MaterialSummaryForm.OperatingTreeList;
            // Selected nodes whose records are not ClHzItem are dropped. A selection made only of
            // such nodes therefore falls back to the full list, the same as no selection.
            var selected = tree.Selection.Cast<TreeListNode>().Select(n => tree.GetDataRecordByNode(n) as ClHzItem).Where(x => x != null).ToList();
            return selected.Count > 0 ? selected : MaterialSummaryForm.ClHzList;
        }

        /// <summary>
        /// The filtered result replaces the tree contents.
        /// </summary>
        public void FindData()
        {
            List<ClHzItem> selectedList = null;

            // For example, with 5000 rows and 3 selected, all 5000 are searched; with 300 rows and
            // 3 selected, only those 3 are. FindData reads the page's list, not this window's
            // ClHzList property.
            selectedList = IsBigGC()
                ? MaterialSummaryForm.ClHzList
                : GetSelectionCLHZList();

            var finds = selectedList.Where(FilterCl);
            // ToList fixes the result at search time, so later changes to the criteria show only
            // after the next search.
            treeListClHz.DataSource = finds.ToList();
        }
        /// <summary>
        /// Checked criteria combine with AND, so with none checked every item passes. Text criteria
        /// use ordinal, case-sensitive Contains. Empty text matches any non-null field, and a null
        /// field fails any checked text criterion.
        /// </summary>
        private bool FilterCl(ClHzItem item)
        {
            // b starts true, so each checked criterion can only narrow the match.
            var b = true;
            if (chkMc.Checked)
            {
                // For example, with txtMc "水泥", an MC of "普通水泥" passes, while with txtMc "cement"
                // an MC of "Cement" fails.
                b = b && item.MC != null && item.MC.Contains(txtMc.Text);
            }
            if (chkGG.Checked)
            {
                b = b && item.GG != null && item.GG.Contains(txtGG.Text);
            }
            if (chkPP.Checked)
            {
                b = b && item.PP != null && item.PP.Contains(txtPP.Text);
            }
            if (chkDJ.Checked)
            {
                // A blank or unparsable bound becomes 0. Min 10 with a blank max gives the range
                // 10..0, which matches nothing. Both bounds blank keep only JE of exactly 0. Both
                // ends are inclusive.
                decimal x1, x2;
                decimal.TryParse(txtMinDj.Text, out x1);
                decimal.TryParse(txtMaxDj.Text, out x2);
                // The 单价 box filters on JE, the field bound to the 合价 column, not on SJ (市场价).
                b = b && (decimal)item.JE >= x1 && (decimal)item.JE <= x2;
            }
            return b;
        }

        #region 销毁的时候还原标识
        #region 材料汇总使用区
        private void btnFind_Click(object sender, EventArgs e)
        {
            FindData();
        }

        /// <summary>
        /// Only a click that hits a row navigates, and ClHzList must be set. The first item with
        /// that row's CLBH is focused, then the filter windows are closed through
        /// MaterialFilterWindows.
        /// </summary>
        private void treeListClHz_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // CalcHitInfo maps the mouse point to a row. Double-clicks on headers or on empty
            // space give no node and are ignored.
            var position = treeListClHz.CalcHitInfo(e.Location);
            if (position.Node != null && this.FocusNodeAction != null)
            {
                // The row's CLBH value must be non-null for ToString to succeed.
                string bh = position.Node.GetValue("CLBH").ToString();
                this.ClHzList.Where(x => x.CLBH == bh).DoWithFirst(x => this.FocusNodeAction(x));
                // The filter windows close even when no item in ClHzList has that code.
                MaterialFilterWindows.CloseAllFilterWindows();
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close path, including CloseInstance, the exit button and double-click
        /// navigation. The summary page is redrawn with the marks set here. MaterialSummaryForm must
        /// be set by this point.
        /// </summary>
        private void 材料搜索过滤_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.MaterialSummaryForm != null) this.MaterialSummaryForm.RefreshView();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter triggers a search from txtMc, txtGG, txtPP and txtMinDj. txtMaxDj has no KeyUp
        /// handler.
        /// </summary>
        private void txtMc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtGG_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtPP_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void txtMinDj_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }
        #endregion

        #region 材料筛选

        #region 批量操作

        /// <summary>
        /// Sets the 选择 (XZ) mark of the checked rows and the rows under them: mode 0 ticks, 1
        /// inverts, 2 clears. Nothing happens when no row is checked or the prompt is cancelled.
        /// </summary>
        private void BatchCheck(int mode)
        {
            // The prompt names its scope with IsBigGC, but the change itself applies only to the
            // rows checked in this grid.
            var text = this.IsBigGC() ? "整个工程" : "本区域";
            if (this.treeListClHz.CheckedNodes.Count != 0)
            {
                if (XtraMessageBox.Show("是否批量作用[" + text + "]的工料？", this.Text, MessageBoxButtons.OKCancel)
                    == DialogResult.OK)
                {
                    // This reads as mode == 0 || (mode == 1 && !item.XZ). Mode 0 sets true, mode 1
                    // flips the mark (true becomes false and false becomes true), and mode 2 sets
                    // false.
                    this.CheckedItems().Do(item => item.XZ = mode == 0 || mode == 1 && !item.XZ);
                    // Only this grid is redrawn here; the summary page is redrawn by the
                    // FormClosed handler.
                    this.treeListClHz.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// The items of the checked rows and of the rows under them, each once.
        /// </summary>
        private List<ClHzItem> CheckedItems()
        {
            var items = new List<ClHzItem>();
            // The delegate is declared as null first so that its body can call itself for the
            // child nodes.
            Action<TreeListNode> add = null;
            add = node =>
            {
                var item = this.treeListClHz.GetDataRecordByNode(node) as ClHzItem;
                // A checked child under a checked parent is visited twice, and so is a record
                // shared by two nodes. The Contains check adds such an item once, but it scans the
                // list each time, so the cost grows with the square of the item count.
                if (item != null && !items.Contains(item)) items.Add(item);
                foreach (TreeListNode child in node.Nodes) add(child);
            };
            // ToList takes a snapshot of the checked nodes before the walk begins.
            this.treeListClHz.CheckedNodes.Cast<TreeListNode>().ToList().ForEach(add);
            return items;
        }

        //实现筛选同时在工料汇总里面高亮
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            BatchCheck(0);
        }

        private void btnInverseCheck_Click(object sender, EventArgs e)
        {
            BatchCheck(1);
        }

        private void btnCancelChcek_Click(object sender, EventArgs e)
        {
            BatchCheck(2);
        }
        #endregion

        #region 删除历史
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.ActionDeleteHistory(false);
        }

        /// <summary>
        /// Clears the change records (修改标记 XGBJ) of the summary page's selected rows and of their
        /// material lines, even on projects past the IsBigGC threshold. Lines AllowDelete refuses
        /// keep theirs.
        /// </summary>
        private void ActionDeleteHistory(bool withHistory)
        {
            if (XtraMessageBox.Show("是否批量清除记录史?", this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // The selection comes from the summary page, not from the rows checked in this
                // window. With no selection, every row of the page is cleared.
                this.GetSelectionCLHZList().Do(item =>
                {
                    item.XGBJ = "";
                    item.HLRecList.Where(rec => rec.HlItem != null && AllowDelete(rec.HlItem)).Do(rec => rec.HlItem.XGBJ = "");
                });
                this.treeListClHz.RefreshDataSource();
                // Both grids are redrawn because the items were changed directly.
                this.MaterialSummaryForm.RefreshView();
            }
        }
        /// <summary>
        /// 只对工料搜索结果做以下过滤
        /// 1.主材不能删除
        /// </summary>
        private bool AllowDelete(HLItem hl)
        {
            return !hl.IsPriority;
        }
        #endregion

        #region 批量置材料
        /// <summary>
        /// Mode 0 comes from 置主要材料 and marks the checked rows (and the rows under them) as main
        /// materials (IsZycl); any other mode, from 取消主要材料, clears the mark. The guards are the
        /// same as in BatchCheck.
        /// </summary>
        private void BatchSetZycl(int mode)
        {
            var text = this.IsBigGC() ? "整个工程" : "本区域";
            if (this.treeListClHz.CheckedNodes.Count != 0)
            {
                if (XtraMessageBox.Show("是否批量作用[" + text + "]的工料？", this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this.CheckedItems().Do(item => item.IsZycl = mode == 0);
                    this.treeListClHz.RefreshDataSource();
                }
            }
        }
        /// <summary>
        /// 置材料
        /// </summary>
        private void btnSetZycl_Click(object sender, EventArgs e)
        {
            BatchSetZycl(0);
        }

        private void btnCancelZycl_Click(object sender, EventArgs e)
        {
            BatchSetZycl(1);
        }
        #endregion

        /// <summary>
        /// Serves both the XZ and ZYCL check columns, which share repositoryItemCheckEdit1: the
        /// focused row's 选择 or 主要材料 mark takes the new value. Parent rows are not marked.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            var node = treeListClHz.FocusedNode;
            var item = node == null ? null : treeListClHz.GetDataRecordByNode(node) as ClHzItem;
            var column = treeListClHz.FocusedColumn;
            // HasChildren is read only once item is non-null, which also means node is non-null.
            if (item == null || node.HasChildren || column == null) return;
            // A null new value counts as false. Values that Convert.ToBoolean cannot convert make
            // it throw.
            var value = Convert.ToBoolean(e.NewValue ?? false);
            // The item is updated during EditValueChanging, before the editor posts its value to
            // the grid.
            if (column.FieldName == "XZ") item.XZ = value;
            else if (column.FieldName == "ZYCL") item.IsZycl = value;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the layout. Every grid column is read-only except XZ and ZYCL, which share
        /// repositoryItemCheckEdit1. The tree's GetNodeValue, SetNodeValue and MouseDoubleClick
        /// events go to the handlers above, and chkMc starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaxDj = new System.Windows.Forms.TextBox();
            this.txtMinDj = new System.Windows.Forms.TextBox();
            this.txtGG = new System.Windows.Forms.TextBox();
            this.txtPP = new System.Windows.Forms.TextBox();
            this.txtMc = new System.Windows.Forms.TextBox();
            this.chkPP = new System.Windows.Forms.CheckBox();
            this.chkDJ = new System.Windows.Forms.CheckBox();
            this.chkGG = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.treeListClHz = new RaldaZa.UIControl.cxTreeList();
            this.colCLBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCLMC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colGG = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSCJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCLLB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbLB = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colGYFS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbGYFS = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colXZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colZYCL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCheckAll = new System.Windows.Forms.ToolStripButton();
            this.btnInverseCheck = new System.Windows.Forms.ToolStripButton();
            this.btnCancelChcek = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnSetZycl = new System.Windows.Forms.ToolStripButton();
            this.btnCancelZycl = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListClHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMc);
            this.groupBox1.Controls.Add(this.txtMc);
            this.groupBox1.Controls.Add(this.chkGG);
            this.groupBox1.Controls.Add(this.txtGG);
            this.groupBox1.Controls.Add(this.chkPP);
            this.groupBox1.Controls.Add(this.txtPP);
            this.groupBox1.Controls.Add(this.chkDJ);
            this.groupBox1.Controls.Add(this.txtMinDj);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtMaxDj);
            this.groupBox1.Controls.Add(this.btnFind);
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(684, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "搜索条件";
            // 
            // chkMc
            // 
            this.chkMc.AutoSize = true;
            this.chkMc.Checked = true;
            this.chkMc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMc.Location = new System.Drawing.Point(12, 20);
            this.chkMc.Name = "chkMc";
            this.chkMc.Size = new System.Drawing.Size(48, 16);
            this.chkMc.TabIndex = 0;
            this.chkMc.Text = "名称";
            this.chkMc.UseVisualStyleBackColor = true;
            // 
            // txtMc
            // 
            this.txtMc.Location = new System.Drawing.Point(62, 18);
            this.txtMc.Name = "txtMc";
            this.txtMc.Size = new System.Drawing.Size(140, 21);
            this.txtMc.TabIndex = 1;
            this.txtMc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMc_KeyUp);
            // 
            // chkGG
            // 
            this.chkGG.AutoSize = true;
            this.chkGG.Location = new System.Drawing.Point(214, 20);
            this.chkGG.Name = "chkGG";
            this.chkGG.Size = new System.Drawing.Size(48, 16);
            this.chkGG.TabIndex = 2;
            this.chkGG.Text = "规格";
            this.chkGG.UseVisualStyleBackColor = true;
            // 
            // txtGG
            // 
            this.txtGG.Location = new System.Drawing.Point(264, 18);
            this.txtGG.Name = "txtGG";
            this.txtGG.Size = new System.Drawing.Size(140, 21);
            this.txtGG.TabIndex = 3;
            this.txtGG.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtGG_KeyUp);
            // 
            // chkPP
            // 
            this.chkPP.AutoSize = true;
            this.chkPP.Location = new System.Drawing.Point(12, 48);
            this.chkPP.Name = "chkPP";
            this.chkPP.Size = new System.Drawing.Size(48, 16);
            this.chkPP.TabIndex = 4;
            this.chkPP.Text = "品牌";
            this.chkPP.UseVisualStyleBackColor = true;
            // 
            // txtPP
            // 
            this.txtPP.Location = new System.Drawing.Point(62, 46);
            this.txtPP.Name = "txtPP";
            this.txtPP.Size = new System.Drawing.Size(140, 21);
            this.txtPP.TabIndex = 5;
            this.txtPP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPP_KeyUp);
            // 
            // chkDJ
            // 
            this.chkDJ.AutoSize = true;
            this.chkDJ.Location = new System.Drawing.Point(214, 48);
            this.chkDJ.Name = "chkDJ";
            this.chkDJ.Size = new System.Drawing.Size(48, 16);
            this.chkDJ.TabIndex = 6;
            this.chkDJ.Text = "单价";
            this.chkDJ.UseVisualStyleBackColor = true;
            // 
            // txtMinDj
            // 
            this.txtMinDj.Location = new System.Drawing.Point(264, 46);
            this.txtMinDj.Name = "txtMinDj";
            this.txtMinDj.Size = new System.Drawing.Size(60, 21);
            this.txtMinDj.TabIndex = 7;
            this.txtMinDj.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMinDj_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(328, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "~";
            // 
            // txtMaxDj
            // 
            this.txtMaxDj.Location = new System.Drawing.Point(344, 46);
            this.txtMaxDj.Name = "txtMaxDj";
            this.txtMaxDj.Size = new System.Drawing.Size(60, 21);
            this.txtMaxDj.TabIndex = 9;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(424, 17);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 10;
            this.btnFind.Text = "查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(424, 45);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 76);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 26);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCheckAll,
            this.btnInverseCheck,
            this.btnCancelChcek,
            this.btnDelete,
            this.btnSetZycl,
            this.btnCancelZycl});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 26);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Text = "全选";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnInverseCheck
            // 
            this.btnInverseCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnInverseCheck.Name = "btnInverseCheck";
            this.btnInverseCheck.Text = "反选";
            this.btnInverseCheck.Click += new System.EventHandler(this.btnInverseCheck_Click);
            // 
            // btnCancelChcek
            // 
            this.btnCancelChcek.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancelChcek.Name = "btnCancelChcek";
            this.btnCancelChcek.Text = "取消选择";
            this.btnCancelChcek.Click += new System.EventHandler(this.btnCancelChcek_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSetZycl
            // 
            this.btnSetZycl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSetZycl.Name = "btnSetZycl";
            this.btnSetZycl.Text = "置主要材料";
            this.btnSetZycl.Click += new System.EventHandler(this.btnSetZycl_Click);
            // 
            // btnCancelZycl
            // 
            this.btnCancelZycl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancelZycl.Name = "btnCancelZycl";
            this.btnCancelZycl.Text = "取消主要材料";
            this.btnCancelZycl.Click += new System.EventHandler(this.btnCancelZycl_Click);
            // 
            // treeListClHz
            // 
            this.treeListClHz.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCLBH,
            this.colCLLB,
            this.colCLMC,
            this.colGG,
            this.colDW,
            this.colSL,
            this.colSCJ,
            this.colHJ,
            this.colGYFS,
            this.colXZ,
            this.colZYCL});
            this.treeListClHz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListClHz.Location = new System.Drawing.Point(0, 102);
            this.treeListClHz.Name = "treeListClHz";
            this.treeListClHz.OptionsView.ShowCheckBoxes = true;
            this.treeListClHz.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbLB,
            this.cmbGYFS,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.treeListClHz.Size = new System.Drawing.Size(684, 330);
            this.treeListClHz.TabIndex = 2;
            this.treeListClHz.GetNodeValue += this.DoGetNodeValue;
            this.treeListClHz.SetNodeValue += this.DoSetNodeValue;
            this.treeListClHz.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeListClHz_MouseDoubleClick);
            // 
            // colCLBH
            // 
            this.colCLBH.Caption = "编码";
            this.colCLBH.FieldName = "CLBH";
            this.colCLBH.Name = "colCLBH";
            this.colCLBH.OptionsColumn.AllowEdit = false;
            this.colCLBH.Visible = true;
            this.colCLBH.VisibleIndex = 0;
            this.colCLBH.Width = 90;
            // 
            // colCLLB
            // 
            this.colCLLB.Caption = "类别";
            this.colCLLB.ColumnEdit = this.cmbLB;
            this.colCLLB.FieldName = "CLLB";
            this.colCLLB.Name = "colCLLB";
            this.colCLLB.OptionsColumn.AllowEdit = false;
            this.colCLLB.Visible = true;
            this.colCLLB.VisibleIndex = 1;
            this.colCLLB.Width = 50;
            // 
            // cmbLB
            // 
            this.cmbLB.AutoHeight = false;
            this.cmbLB.Name = "cmbLB";
            // 
            // colCLMC
            // 
            this.colCLMC.Caption = "名称";
            this.colCLMC.FieldName = "MC";
            this.colCLMC.Name = "colCLMC";
            this.colCLMC.OptionsColumn.AllowEdit = false;
            this.colCLMC.Visible = true;
            this.colCLMC.VisibleIndex = 2;
            this.colCLMC.Width = 140;
            // 
            // colGG
            // 
            this.colGG.Caption = "规格";
            this.colGG.FieldName = "GG";
            this.colGG.Name = "colGG";
            this.colGG.OptionsColumn.AllowEdit = false;
            this.colGG.Visible = true;
            this.colGG.VisibleIndex = 3;
            this.colGG.Width = 90;
            // 
            // colDW
            // 
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "DW";
            this.colDW.Name = "colDW";
            this.colDW.OptionsColumn.AllowEdit = false;
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 4;
            this.colDW.Width = 45;
            // 
            // colSL
            // 
            this.colSL.Caption = "数量";
            this.colSL.ColumnEdit = this.repositoryItemTextEdit1;
            this.colSL.FieldName = "SL";
            this.colSL.Name = "colSL";
            this.colSL.OptionsColumn.AllowEdit = false;
            this.colSL.Visible = true;
            this.colSL.VisibleIndex = 5;
            this.colSL.Width = 70;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // colSCJ
            // 
            this.colSCJ.Caption = "市场价";
            this.colSCJ.ColumnEdit = this.repositoryItemTextEdit2;
            this.colSCJ.FieldName = "SJ";
            this.colSCJ.Name = "colSCJ";
            this.colSCJ.OptionsColumn.AllowEdit = false;
            this.colSCJ.Visible = true;
            this.colSCJ.VisibleIndex = 6;
            this.colSCJ.Width = 70;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // colHJ
            // 
            this.colHJ.Caption = "合价";
            this.colHJ.ColumnEdit = this.repositoryItemTextEdit3;
            this.colHJ.FieldName = "JE";
            this.colHJ.Name = "colHJ";
            this.colHJ.OptionsColumn.AllowEdit = false;
            this.colHJ.Visible = true;
            this.colHJ.VisibleIndex = 7;
            this.colHJ.Width = 80;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // colGYFS
            // 
            this.colGYFS.Caption = "供应方式";
            this.colGYFS.ColumnEdit = this.cmbGYFS;
            this.colGYFS.FieldName = "GYFS";
            this.colGYFS.Name = "colGYFS";
            this.colGYFS.OptionsColumn.AllowEdit = false;
            this.colGYFS.Visible = true;
            this.colGYFS.VisibleIndex = 8;
            this.colGYFS.Width = 70;
            // 
            // cmbGYFS
            // 
            this.cmbGYFS.AutoHeight = false;
            this.cmbGYFS.Name = "cmbGYFS";
            // 
            // colXZ
            // 
            this.colXZ.Caption = "选择";
            this.colXZ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colXZ.FieldName = "XZ";
            this.colXZ.Name = "colXZ";
            this.colXZ.Visible = true;
            this.colXZ.VisibleIndex = 9;
            this.colXZ.Width = 45;
            // 
            // colZYCL
            // 
            this.colZYCL.Caption = "主要材料";
            this.colZYCL.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colZYCL.FieldName = "ZYCL";
            this.colZYCL.Name = "colZYCL";
            this.colZYCL.Visible = true;
            this.colZYCL.VisibleIndex = 10;
            this.colZYCL.Width = 60;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemCheckEdit1_EditValueChanging);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 432);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(684, 24);
            this.panel2.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "双击材料行可定位材料";
            // 
            // 材料搜索过滤窗体
            // 
            this.ClientSize = new System.Drawing.Size(684, 456);
            this.Controls.Add(this.treeListClHz);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "材料搜索过滤窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "材料搜索过滤";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.材料搜索过滤_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListClHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGYFS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaxDj;
        private System.Windows.Forms.TextBox txtMinDj;
        private System.Windows.Forms.TextBox txtGG;
        private System.Windows.Forms.TextBox txtPP;
        private System.Windows.Forms.TextBox txtMc;
        private System.Windows.Forms.CheckBox chkPP;
        private System.Windows.Forms.CheckBox chkDJ;
        private System.Windows.Forms.CheckBox chkGG;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnFind;
        /// <summary>
        /// Public, so code outside the class can reach the result grid directly.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList treeListClHz;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGG;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSCJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCLLB;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbLB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colGYFS;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbGYFS;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colZYCL;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCheckAll;
        private System.Windows.Forms.ToolStripButton btnInverseCheck;
        private System.Windows.Forms.ToolStripButton btnCancelChcek;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnSetZycl;
        private System.Windows.Forms.ToolStripButton btnCancelZycl;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;

        #endregion
    }
}
