/*
 * Builds the "计算方案" side panel, which shows a project's calculation items and lets the user edit
 * the expression held in one spreadsheet cell. RefreshData takes a ZbProjectHelper and fills three
 * grids: the budget list, the feature adjustments and an initially empty list of preset items.
 * ReceiveCell is then called for each selected cell to load its text into the expression box and
 * to enable or disable the editing controls. Apply writes the expression back to the cell, and
 * Calc evaluates it against the active sheet. "保存过滤" wraps the cell's text in a filter expression
 * built from the selected preset items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.Model.Analyze;
using QdAnalyze;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using RaldaZa.UIControl;
using DevExpress.Spreadsheet;
namespace QdAnalyzeReport
{
    public partial class GsfaDataForm : Form
    {
        /// <summary>
        /// Cell being edited, set only by ReceiveCell; the apply, save-filter and calculate paths
        /// read its Value and Worksheet.
        /// </summary>
        private Range _cell;
        /// <summary>
        /// Budget-list rows (group "000"), bound to gcGsfa; btnSavePreItem_Click also inserts
        /// "filter" rows into it.
        /// </summary>
        private List<GsfaItem> _gsItems;
        /// <summary>
        /// Feature-adjustment rows from the data table codes A9..A9-9, with a fixed rate row put in
        /// front.
        /// </summary>
        private List<GsfaItem> _gctzItems;
        /// <summary>
        /// Preset items; RefreshData replaces this list with a new empty one each time.
        /// </summary>
        private List<GsfaItem> _preItems;
        /// <summary>
        /// Set by RefreshData; ReceiveCell dereferences it for any non-null cell, so RefreshData
        /// must have run first.
        /// </summary>
        ZbProjectHelper _zbprjHelper;

        GridHitInfo _griddownHitInfo;

        private System.ComponentModel.IContainer components;
        private GridControl gcGsfa;
        private GridView gvGsfa;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private Panel panel1;
        private TextBox tbExp;
        private Button btnCalc;
        private TextBox tbCalcResult;
        private Panel panel2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAddPreItem;
        private ToolStripButton btnSavePreItem;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private GridControl gcGCTZ;
        private GridView gvGCTZ;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private TabPage tabPage3;
        private GridControl gcPreItems;
        private GridView gvPreItems;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private Label label1;
        private Panel panel3;
        private Label label2;
        private TextBox tbCell;
        private Button btnApply;
        private GridColumn gridColumn11;
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private ListBox lstOrigins;
        private Panel panel4;
        private Label label3;
        private ListView lvItems;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ToolStrip toolStrip2;
        private ToolStripStatusLabel lableInfo;
        private ToolStripStatusLabel txtInfo;
        private ToolStripButton btnClopyVarName;
        private FlowLayoutPanel pnlIdents;

        public GsfaDataForm()
        {
            InitializeComponent();
        }
        public GridHitInfo GriddownHitInfo
        {
            get { return _griddownHitInfo; }
            set { _griddownHitInfo = value; }
        }
        #region 刷新数据
        /// <summary>
        /// Rebinds every grid to data taken from zbprjHelper; passing null leaves the budget and
        /// adjustment lists with only the fixed rate row, because GetYsData returns an empty list
        /// for null.
        /// </summary>
        public void RefreshData(ZbProjectHelper zbprjHelper)
        {
            this._zbprjHelper = zbprjHelper;

            this.gcGsfa.DataSource = null;
            this.gvGsfa.Columns.Clear();
            this.gcGCTZ.DataSource = null;
            this.gvGsfa.Columns.Clear();
            this.gcPreItems.DataSource = null;
            this.gvGsfa.Columns.Clear();
            this.lvItems.Items.Clear();
            this.lstOrigins.Items.Clear();

            this.tbCalcResult.Text = "";
            groupBox1.Text = "预算列表 ";

            // Only analysis items whose IsCalcEeatures is false become budget rows.
            this._gsItems = GetYsData(zbprjHelper, "000", "000", s => s.IsCalcEeatures == false);
            this.gridColumn1.ColumnEdit = new RepositoryItemTextEdit();
            // The 变量 column is a radio group whose three values are the rate variable names,
            // captioned with the three regions.
            this.gridColumn2.ColumnEdit = new RepositoryItemRadioGroup()
            {
                ReadOnly = false,
                GlyphAlignment = (DevExpress.Utils.Locations)DevExpress.Utils.HorzAlignment.Far,
                Items = { 
                new DevExpress.XtraEditors.Controls.RadioGroupItem("nf1605_gs_summary_anl_rate","温州市区"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("nf1605_gs_summary_anl_ratesz","温州周边平原"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("nf1605_gs_summary_anl_ratesy","温州山区")
            }
            };
            this.gridColumn1.FieldName = "MC";
            this.gridColumn2.FieldName = "Var";
            this.gridColumn3.FieldName = "Value";

            this.gcGsfa.DataSource = this._gsItems;

            #region  填充工程特征调整
            // Picks data-table rows whose Name sorts ordinally between "A9" and "A9-9" inclusive:
            // "A9-1" qualifies, while "A9-90" sorts after "A9-9" and "A10" sorts before "A9", so
            // both are left out.
            this._gctzItems = GetYsData(zbprjHelper, "A9", "A9-9", s => s.IsCalcEeatures == false);
            var tz = new GsfaItem()
            {
                MC = "温州市区",
                Var = "nf1605_gs_summary_anl_rate",
                Value = 1.ToString(),
                Group = "1.2"
            };
            // The urban-area rate row always comes first, with value "1" and group "1.2".
            this._gctzItems.Insert(0, tz);
            #endregion

            gcGCTZ.DataSource = this._gctzItems;

            // A List<T> raises no change notifications, so the methods that change it call
            // RefreshDataSource afterwards.
            this._preItems = new List<GsfaItem>();
            gcPreItems.DataSource = this._preItems;
            // The toolbar stays disabled until ReceiveCell gets a non-null cell.
            toolStrip1.Items.OfType<ToolStripItem>().ToList().ForEach(u => u.Enabled = false);
            gridColumn3.ColumnEdit = new RepositoryItemExpressionEdit();
        }
        #endregion

        #region 点击单元格事件
        /// <summary>
        /// Puts a blank preset item at the top; the grid only shows it after RefreshDataSource.
        /// </summary>
        private void btnAddPreItem_Click(object sender, EventArgs e)
        {
            var item = new GsfaItem();
            this._preItems.Insert(0, item);
            gcPreItems.RefreshDataSource();
        }

        private void btnSavePreItem_Click(object sender, EventArgs e)
        {
            // Handle -1 is not a data row, so it is dropped before the rows are fetched.
            var selRow = this.gvPreItems.GetSelectedRows().ToList();
            if (selRow.Contains(-1))
                selRow.Remove(-1);

            var selElements =
                selRow.Select(u => this.gvPreItems.GetRow(u)).OfType<GsfaItem>().ToList();
            selRow.Reverse();
            if (selElements.Count < 1)
            {
                XtraMessageBox.Show("请选择过滤项目");
                return;
            }

            // Selected names joined by "|", e.g. MC "A" and "B" give "A|B"; this string is both
            // the filter row's name and its value.
            var newStr = string.Format("{0}", string.Join("|", selElements.Select(u => u.MC).ToArray()));
            var oldStr = this._cell.Value.TextValue;
            // When the cell text already contains this filter, nothing changes, but the success
            // message is still shown.
            if (oldStr.Contains(newStr) == false)
            {
                var item = new GsfaItem() { Group = "filter", MC = newStr, Value = newStr,  JE = 0 };
                // FindLastIndex returns -1 when no filter row exists, so the first filter goes to
                // index 0 and later ones follow the last existing filter.
                this._gsItems.Insert(this._gsItems.FindLastIndex(u => u.Group == "filter") + 1, item);

                // BeginUpdate/EndUpdate batch all the cell rewrites of the loop into one workbook
                // update.
                this._cell.Worksheet.Workbook.BeginUpdate();
                for (int i = 0; i < selRow.Count; i++)
                {
                    this.gvPreItems.DeleteRow(selRow[i]);
                    var n = selElements[i];
                    this._cell.Value = string.Format("{0}", this._cell.Value.TextValue);

                    // Each selected item wraps the current text again: with MC "A", filter "A|B"
                    // and cell text "X", the cell becomes "'A'.'A|B'.cj<>'(X)''A'<>'A|B'".
                    var str = string.Format("\'{0}\'.\'{1}\'.cj<>\'({2})\'\'{0}\'<>\'{1}\'", n.MC, newStr, this._cell.Value);
                    this._cell.Value = str;

                }

                this._cell.Worksheet.Workbook.EndUpdate();


                this.gcGsfa.RefreshDataSource();
                this.gcPreItems.RefreshDataSource();

                // Recalculates the whole workbook so the sheet reflects the rewritten cell.
                AppFrameFacade.CalculateWorkbook();
            }

            XtraMessageBox.Show("保存成功!");
        }
        #endregion

        #region 单元格改变
        /// <summary>
        /// A null cell clears both boxes and disables the toolbar. A cell whose text names an entry
        /// in DecCGZdb with JFFK &gt; 0 turns calc false, which disables Apply, all three grids and
        /// the tab panel.
        /// </summary>
        public void ReceiveCell(Range cell)
        {
            this._cell = cell;
            var zd = cell != null ? this._zbprjHelper.DecCGZdb.FindByMC(cell.Value.TextValue) : null;
            var calc = !(zd != null && zd.JFFK > 0);

            if (this._cell == null)
            {
                this.tbCell.Text = "";
                this.tbExp.Text = "";
                toolStrip1.Items.OfType<ToolStripItem>().ToList().ForEach(u => u.Enabled = false);
            }
            else
            {
                this.tbCell.Text = _cell.GetReferenceA1();
                this.tbExp.Text = _cell.Value.TextValue;

                // Shows the value the active sheet computes for the cell's current content.
                this.tbCalcResult.Text = ExcelEventHanlder.Singleton.SheetGridControl.ActiveSheet.Calculate(this._cell.Value);
                toolStrip1.Items.OfType<ToolStripItem>().ToList().ForEach(u => u.Enabled = true);
            }
            btnApply.Enabled = calc;

            this.gcGCTZ.Enabled = calc;
            this.gcGsfa.Enabled = calc;
            this.gcPreItems.Enabled = calc;
            this.panel2.Enabled = calc;
        }
        #endregion

        #region 刷新
        /// <summary>
        /// A blank expression is stored as "0". Clearing lstOrigins and refreshing gvGsfa after the
        /// write keeps the panel in step with the new cell content.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this._cell == null)
                return;
            if (this.tbExp.Text.Trim() == "")
            {
                this.tbExp.Text = "0";
            }

            var str = this.tbExp.Text;
            this._cell.Value = str;

            this.lstOrigins.Items.Clear();
            this.gvGsfa.RefreshData();
            this.tbCalcResult.Text = ExcelEventHanlder.Singleton.SheetGridControl.ActiveSheet.Calculate(this._cell.Value);
        }
        #endregion

        #region 表格双击事件
        /// <summary>
        /// Works out which column was double-clicked, from the mouse position, and passes its field
        /// name to SetPreItemColumnEdit.
        /// </summary>
        private void gvGCTZ_DoubleClick(object sender, EventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                this.GriddownHitInfo = view.CalcHitInfo(view.GridControl.PointToClient(MousePosition));
                if (this.GriddownHitInfo.Column != null)
                    SetPreItemColumnEdit(this.GriddownHitInfo.Column.FieldName);
            }
        }

        private void gvPreItems_DoubleClick(object sender, EventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                this.GriddownHitInfo = view.CalcHitInfo(view.GridControl.PointToClient(MousePosition));
                if (this.GriddownHitInfo.Column != null)
                    SetPreItemColumnEdit(this.GriddownHitInfo.Column.FieldName);
            }
        }

        #endregion

        #region 表格焦点改变
        /// <summary>
        /// Negative handles do not point to a data row, so nothing is loaded for them.
        /// </summary>
        private void gvGsfa_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var index = this.gvGsfa.FocusedRowHandle;
            if (index >= 0)
            {
                var item = this.gvGsfa.GetRow(index) as GsfaItem;
                SetAtLeatOneSelected(this.gcGsfa);
                if (item != null)
                {
                    // Budget rows carry "$" plus their variable as Exp, so focusing a row shows
                    // that reference in the expression box.
                    this.tbExp.Text = item.Exp;

                    #region  填充计算来源
                    this.lvItems.Items.Clear();
                    if (item.FyDic != null)
                    {
                        foreach (var kv in item.FyDic)
                        {
                            var lvi = new ListViewItem(kv.Key);
                            // One list row per FyDic key, summing JS and HJ over its inner values;
                            // JS values 10.5 and 2 show as "12.50".
                            lvi.SubItems.Add(kv.Value.Values.Sum(u => u.JS).ToString("n2"));
                            lvi.SubItems.Add(kv.Value.Values.Sum(u => u.HJ).ToString("n2"));
                            this.lvItems.Items.Add(lvi);
                        }
                    }
                    #endregion
                }
                SetAtLeatOneSelected(this.gcGsfa);
            }

        }
        #endregion

        #region 单击计算
        private void btnCalc_Click(object sender, EventArgs e)
        {
            this.tbCalcResult.Text = ExcelEventHanlder.Singleton.SheetGridControl.ActiveSheet.Calculate(this.tbExp.Text);
        }
        #endregion

        #region　键盘事件
        /// <summary>
        /// Enter evaluates the expression the same way as the 计算 button; other keys are left to the
        /// text box.
        /// </summary>
        private void tbExp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnCalc_Click(sender, e);
            }
            else
            {
                return;
            }
        }

        #endregion

        #region 大小改变事件
        private void GsfaDataForm_SizeChanged(object sender, EventArgs e)
        {
            // The origins list keeps 100 px clear of panel1's width at a fixed 111 px height, and
            // lvItems fills panel4 below its 49 px header area.
            this.lstOrigins.Size = new Size(this.panel1.Width - 100, 111);
            this.lvItems.Size = new Size(this.panel4.Width, this.panel4.Height - 49);
        }
        #endregion

        /// <summary>
        /// Puts a plain text editor back on every preset column first, so only the Value column
        /// (gridColumn9) gets the array editor, and only when its field name was passed in.
        /// </summary>
        private void SetPreItemColumnEdit(string key)
        {
            gvPreItems.Columns.OfType<GridColumn>().ToList().ForEach(c =>
            {
                c.ColumnEdit = new RepositoryItemTextEdit();
            });

            if (key == gridColumn9.FieldName)
            {
                gridColumn9.ColumnEdit = new RepositoryItemArrayEdit();
            }
        }

        /// <summary>
        /// Creates and lays out the controls. Docked controls added later to a container take their
        /// edge first, so toolStrip2, panel1, panel3 and groupBox1 claim the edges and panel2 fills
        /// what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcGsfa = new GridControl();
            this.gvGsfa = new GridView();
            this.gridColumn1 = new GridColumn();
            this.gridColumn2 = new GridColumn();
            this.gridColumn3 = new GridColumn();
            this.gridColumn4 = new GridColumn();
            this.gridColumn11 = new GridColumn();
            this.panel1 = new Panel();
            this.tbExp = new TextBox();
            this.btnCalc = new Button();
            this.tbCalcResult = new TextBox();
            this.panel2 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.btnAddPreItem = new ToolStripButton();
            this.btnSavePreItem = new ToolStripButton();
            this.btnClopyVarName = new ToolStripButton();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.gcGCTZ = new GridControl();
            this.gvGCTZ = new GridView();
            this.gridColumn5 = new GridColumn();
            this.gridColumn6 = new GridColumn();
            this.gcPreItems = new GridControl();
            this.gvPreItems = new GridView();
            this.gridColumn7 = new GridColumn();
            this.gridColumn8 = new GridColumn();
            this.gridColumn9 = new GridColumn();
            this.gridColumn10 = new GridColumn();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.label2 = new Label();
            this.tbCell = new TextBox();
            this.btnApply = new Button();
            this.groupBox1 = new GroupBox();
            this.splitContainer1 = new SplitContainer();
            this.lstOrigins = new ListBox();
            this.panel4 = new Panel();
            this.label3 = new Label();
            this.lvItems = new ListView();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.toolStrip2 = new ToolStrip();
            this.lableInfo = new ToolStripStatusLabel();
            this.txtInfo = new ToolStripStatusLabel();
            this.pnlIdents = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // 计算方案: 预算列表, 工程特征调整, 预置项
            // 
            this.gcGsfa.MainView = this.gvGsfa;
            this.gcGsfa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcGsfa.Name = "gcGsfa";
            this.gvGsfa.GridControl = this.gcGsfa;
            this.gvGsfa.Name = "gvGsfa";
            this.gridColumn1.Caption = "名称";
            this.gridColumn1.FieldName = "MC";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn2.Caption = "变量";
            this.gridColumn2.FieldName = "Var";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn3.Caption = "值";
            this.gridColumn3.FieldName = "Value";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn4.Caption = "金额";
            this.gridColumn4.FieldName = "JE";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn11.Caption = "分组";
            this.gridColumn11.FieldName = "Group";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 4;
            this.gvGsfa.Columns.AddRange(new GridColumn[] { this.gridColumn1, this.gridColumn2, this.gridColumn3, this.gridColumn4, this.gridColumn11 });
            this.gvGsfa.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvGsfa_FocusedRowChanged);
            this.gcGCTZ.MainView = this.gvGCTZ;
            this.gcGCTZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcGCTZ.Name = "gcGCTZ";
            this.gvGCTZ.GridControl = this.gcGCTZ;
            this.gvGCTZ.Name = "gvGCTZ";
            this.gridColumn5.Caption = "名称";
            this.gridColumn5.FieldName = "MC";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            this.gridColumn6.Caption = "值";
            this.gridColumn6.FieldName = "Value";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            this.gvGCTZ.Columns.AddRange(new GridColumn[] { this.gridColumn5, this.gridColumn6 });
            this.gvGCTZ.DoubleClick += new System.EventHandler(this.gvGCTZ_DoubleClick);
            this.gcPreItems.MainView = this.gvPreItems;
            this.gcPreItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcPreItems.Name = "gcPreItems";
            this.gvPreItems.GridControl = this.gcPreItems;
            this.gvPreItems.Name = "gvPreItems";
            this.gridColumn7.Caption = "名称";
            this.gridColumn7.FieldName = "MC";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            this.gridColumn8.Caption = "变量";
            this.gridColumn8.FieldName = "Var";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 1;
            this.gridColumn9.Caption = "值";
            this.gridColumn9.FieldName = "Value";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 2;
            this.gridColumn10.Caption = "表达式";
            this.gridColumn10.FieldName = "Exp";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 3;
            this.gvPreItems.Columns.AddRange(new GridColumn[] { this.gridColumn7, this.gridColumn8, this.gridColumn9, this.gridColumn10 });
            this.gvPreItems.OptionsSelection.MultiSelect = true;
            this.gvPreItems.DoubleClick += new System.EventHandler(this.gvPreItems_DoubleClick);
            this.btnAddPreItem.Name = "btnAddPreItem";
            this.btnAddPreItem.Text = "增加";
            this.btnAddPreItem.Click += new System.EventHandler(this.btnAddPreItem_Click);
            this.btnSavePreItem.Name = "btnSavePreItem";
            this.btnSavePreItem.Text = "保存过滤";
            this.btnSavePreItem.Click += new System.EventHandler(this.btnSavePreItem_Click);
            this.btnClopyVarName.Name = "btnClopyVarName";
            this.btnClopyVarName.Text = "复制变量名";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnAddPreItem, this.btnSavePreItem, this.btnClopyVarName });
            this.toolStrip1.Name = "toolStrip1";
            this.tabPage1.Controls.Add(this.gcGsfa);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "预算列表";
            this.tabPage2.Controls.Add(this.gcGCTZ);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "工程特征调整";
            this.tabPage3.Controls.Add(this.gcPreItems);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "预置项";
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            // 
            // panel3: 单元格与应用
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Text = "单元格：";
            this.tbCell.Location = new Point(60, 4);
            this.tbCell.Name = "tbCell";
            this.tbCell.ReadOnly = true;
            this.tbCell.Size = new Size(80, 21);
            this.btnApply.Location = new Point(146, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(60, 23);
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            this.panel3.Controls.Add(this.btnApply);
            this.panel3.Controls.Add(this.tbCell);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(400, 30);
            // 
            // panel1: 表达式与计算结果
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Text = "表达式：";
            this.tbExp.Location = new Point(60, 4);
            this.tbExp.Name = "tbExp";
            this.tbExp.Size = new Size(240, 21);
            this.tbExp.KeyDown += new KeyEventHandler(this.tbExp_KeyDown);
            this.btnCalc.Location = new Point(306, 3);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new Size(60, 23);
            this.btnCalc.Text = "计算";
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            this.tbCalcResult.Location = new Point(60, 30);
            this.tbCalcResult.Name = "tbCalcResult";
            this.tbCalcResult.ReadOnly = true;
            this.tbCalcResult.Size = new Size(240, 21);
            this.pnlIdents.Location = new Point(3, 56);
            this.pnlIdents.Name = "pnlIdents";
            this.pnlIdents.Size = new Size(390, 24);
            this.panel1.Controls.Add(this.pnlIdents);
            this.panel1.Controls.Add(this.tbCalcResult);
            this.panel1.Controls.Add(this.btnCalc);
            this.panel1.Controls.Add(this.tbExp);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 82);
            // 
            // groupBox1: 计算来源
            // 
            this.lstOrigins.Dock = DockStyle.Fill;
            this.lstOrigins.Name = "lstOrigins";
            this.label3.Dock = DockStyle.Top;
            this.label3.Name = "label3";
            this.label3.Text = "费用来源";
            this.columnHeader4.Text = "名称";
            this.columnHeader5.Text = "直接费";
            this.columnHeader6.Text = "小计金额";
            this.lvItems.Columns.AddRange(new ColumnHeader[] { this.columnHeader4, this.columnHeader5, this.columnHeader6 });
            this.lvItems.FullRowSelect = true;
            this.lvItems.Location = new Point(0, 24);
            this.lvItems.Name = "lvItems";
            this.lvItems.View = View.Details;
            this.panel4.Controls.Add(this.lvItems);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lstOrigins);
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = DockStyle.Bottom;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(400, 180);
            this.groupBox1.Text = "预算列表 ";
            this.lableInfo.Name = "lableInfo";
            this.lableInfo.Text = "提示：";
            this.txtInfo.Name = "txtInfo";
            this.toolStrip2.Dock = DockStyle.Bottom;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.lableInfo, this.txtInfo });
            this.toolStrip2.Name = "toolStrip2";
            // 
            // GsfaDataForm
            // 
            this.ClientSize = new Size(400, 600);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "GsfaDataForm";
            this.Text = "计算方案";
            this.SizeChanged += new System.EventHandler(this.GsfaDataForm_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The items of the budget list (预算列表) between the codes: from "000" the analysis items of the
        /// project's unit projects (名称, 变量, amount and quantity), else the rows of the analysis's data table
        /// whose names lie between the codes; the filter picks among the analysis items.
        /// </summary>
        private List<GsfaItem> GetYsData(ZbProjectHelper zbprjHelper, string fromCode, string toCode, Func<QdAnalzeItem, bool> filter)
        {
            var items = new List<GsfaItem>();
            // A null helper yields an empty list, not an exception.
            if (zbprjHelper == null)
                return items;
            if (fromCode == "000")
            {
                // Null analysis items are skipped before the filter is called, so the filter never
                // receives null.
                foreach (var item in zbprjHelper.GsDwList.Where(p => p != null && filter(p)))
                {
                    items.Add(new GsfaItem
                    {
                        MC = item.Name,
                        Var = item.Var,
                        Value = item.Je.ToString(),
                        Exp = "$" + item.Var,
                        JE = item.Je,
                        SL = item.Sl,
                        Group = "000",
                    });
                }
                return items;
            }
            // Bounds are compared ordinally, character code by character code, not by culture or
            // by number.
            foreach (var row in zbprjHelper.DecJDB.Items.Where(r => string.CompareOrdinal(r.Name, fromCode) >= 0 && string.CompareOrdinal(r.Name, toCode) <= 0))
            {
                // A null table value becomes an empty string, so the Value column never holds
                // null.
                items.Add(new GsfaItem { MC = row.Caption, Var = row.Name, Value = row.Value == null ? "" : row.Value.ToString(), Exp = "$" + row.Name, Group = fromCode });
            }
            return items;
        }

        /// <summary>
        /// Puts the focus on the grid's first row when none has it.
        /// </summary>
        private static void SetAtLeatOneSelected(GridControl grid)
        {
            var view = grid.MainView as GridView;
            if (view != null && view.RowCount > 0 && view.FocusedRowHandle < 0)
                view.FocusedRowHandle = 0;
        }
    }

    /// <summary>
    /// Row type shared by all grids, bound by property name. MC, Var and Value start as empty
    /// strings, while Exp, Group and FyDic start as null. Group values seen here include "000", a
    /// range code, "1.2", "filter" and "add".
    /// </summary>
    public class GsfaItem
    {
        private string _mc = "";

        private string _var = "";
        private string _val = "";

        private double _sl;
        private double _je;
        private string _exp;
        private string _groupName;
        /// <summary>
        /// Nested per-source costs; the outer key is the cost source and the inner values are
        /// summed for JS and HJ in the source list.
        /// </summary>
        private Dictionary<string, Dictionary<string, FyItem>> _fyDic;

        public string MC
        {
            get { return _mc ; }
            set { _mc  = value; }
        }

        public string Var
        {
            get { return _var; }
            set { _var = value; }
        }

        public string Value
        {
            get { return _val; }
            set { _val = value; }
        }

        public double SL
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public double JE
        {
            get { return _je; }
            set { _je = value; }
        }

        public string Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        public string Group
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        public Dictionary<string, Dictionary<string, FyItem>> FyDic
        {
            get { return _fyDic; }
            set { _fyDic = value; }
        }
    }
}
