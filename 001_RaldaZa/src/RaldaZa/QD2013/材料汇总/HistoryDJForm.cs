/*
 * Shows price records one at a time. A drop-down lists each PriceInfo by its ToString text, and
 * choosing an entry binds the grid to that single record. The constructor stores the list, and the
 * Shown handler fills the drop-down and selects the entry at _curIndex, which starts at 0. That
 * selection raises SelectedIndexChanged, which loads the grid.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace RaldaZa.QD2013.材料汇总
{
    public partial class HistoryDJForm : Form
    {
        //缓存钢材和支架新旧数据
        private List<PriceInfo> _prices;
        //当前进入的下标
        private int _curIndex = 0;
        #region 自动生成
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryDJForm));
            this.gcClPrice = new DevExpress.XtraGrid.GridControl();
            this.gvClPrice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.gridColumn2 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.gridColumn3 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.gridColumn4 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.gridColumn5 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.gridColumn6 = ((DevExpress.XtraGrid.Columns.GridColumn)(new DevExpress.XtraGrid.Columns.GridColumn()));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbbCl = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gcClPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvClPrice)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcClPrice
            // 
            this.gcClPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcClPrice.Location = new System.Drawing.Point(0, 25);
            this.gcClPrice.MainView = this.gvClPrice;
            this.gcClPrice.Name = "gcClPrice";
            this.gcClPrice.Size = new System.Drawing.Size(478, 355);
            this.gcClPrice.TabIndex = 0;
            this.gcClPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvClPrice});
            // 
            // gvClPrice
            // 
            this.gvClPrice.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSkyBlue;
            this.gvClPrice.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvClPrice.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.gvClPrice.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvClPrice.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSkyBlue;
            this.gvClPrice.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvClPrice.Appearance.Row.Options.UseTextOptions = true;
            this.gvClPrice.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvClPrice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gvClPrice.DetailHeight = 470;
            this.gvClPrice.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvClPrice.GridControl = this.gcClPrice;
            this.gvClPrice.IndicatorWidth = 42;
            this.gvClPrice.Name = "gvClPrice";
            this.gvClPrice.OptionsBehavior.SmartVertScrollBar = false;
            this.gvClPrice.OptionsFilter.AllowAutoFilter = false;
            this.gvClPrice.OptionsFilter.AllowFilterEditor = false;
            this.gvClPrice.OptionsFilter.AllowMRUFilterList = false;
            this.gvClPrice.OptionsFind.AlwaysVisible = true;
            this.gvClPrice.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvClPrice.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvClPrice.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvClPrice.OptionsMenu.ShowSummaryItems = false;
            this.gvClPrice.OptionsSelection.MultiSelect = true;
            this.gvClPrice.OptionsView.ColumnAutoWidth = false;
            this.gvClPrice.OptionsView.RowAutoHeight = true;
            this.gvClPrice.OptionsView.ShowFooter = true;
            this.gvClPrice.OptionsView.ShowIndicator = false;
            this.gvClPrice.OptionsView.ShowVertLines = false;
            this.gvClPrice.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvClPrice_CustomDrawRowIndicator);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "名称";
            this.gridColumn1.FieldName = "MC";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 120;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "规格型号";
            this.gridColumn2.DisplayFormat.FormatString = "String";
            this.gridColumn2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridColumn2.FieldName = "XHGG";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 120;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "含税单价";
            this.gridColumn3.FieldName = "HSDJJ";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 120;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "价格日期";
            this.gridColumn4.DisplayFormat.FormatString = "yyyy年MM月";
            this.gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn4.FieldName = "JGRQ";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 120;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "市场信息价";
            this.gridColumn5.FieldName = "XXJ";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 125;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "最新限价";
            this.gridColumn6.FieldName = "XJ";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 125;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbbCl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 25);
            this.panel1.TabIndex = 1;
            // 
            // cbbCl
            // 
            this.cbbCl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbCl.FormattingEnabled = true;
            this.cbbCl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbbCl.Location = new System.Drawing.Point(82, 2);
            this.cbbCl.Name = "cbbCl";
            this.cbbCl.Size = new System.Drawing.Size(316, 20);
            this.cbbCl.TabIndex = 0;
            this.cbbCl.SelectedIndexChanged += new System.EventHandler(this.cbbCl_SelectedIndexChanged);
            // 
            // HistoryDJForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 380);
            this.Controls.Add(this.gcClPrice);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HistoryDJForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "材料历史价格";
            this.Shown += new System.EventHandler(this.HistoryDJForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gcClPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvClPrice)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        /// <summary>
        /// Grid columns bind by field name: MC, XHGG, HSDJJ, JGRQ, XXJ, XJ. A data source must
        /// expose properties with exactly these names. JGRQ is shown as year and month when it
        /// holds a DateTime.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gcClPrice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvClPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private Panel panel1;
        /// <summary>
        /// DropDownList style, so only listed entries can be chosen and no text can be typed.
        /// </summary>
        private ComboBox cbbCl;

        public HistoryDJForm(List<PriceInfo> prices)
        {
            InitializeComponent();
            // A null list becomes empty, so the Shown handler adds no items and the grid stays
            // unbound.
            _prices = prices ?? new List<PriceInfo>();
        }

        /// <summary>
        /// 行号显示在行指示器上（从 1 开始）
        /// </summary>
        private void gvClPrice_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // Row handle 0 shows as "1". Negative handles are skipped by the check above and
                // keep their default text.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// 下拉框选中的材料为当前材料，表格显示它的价格
        /// </summary>
        private void cbbCl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rejects -1 (no selection) and any index past the end of the list, so the indexer
            // below stays in range.
            if (cbbCl.SelectedIndex < 0 || cbbCl.SelectedIndex >= _prices.Count)
            {
                return;
            }
            _curIndex = cbbCl.SelectedIndex;
            // Wrapping the one record in a new list gives the grid exactly one row.
            gcClPrice.DataSource = new List<PriceInfo> { _prices[_curIndex] };
        }

        private void HistoryDJForm_Shown(object sender, EventArgs e)
        {
            cbbCl.Items.Clear();
            for (int i = 0; i < _prices.Count; i++)
            {
                // Items are added in list order, so a combo index is also an index into _prices.
                cbbCl.Items.Add(_prices[i].ToString());
            }
            // With an empty list Items.Count is 0 and nothing is selected. Otherwise, setting
            // SelectedIndex raises SelectedIndexChanged, which binds the grid.
            if (_curIndex < cbbCl.Items.Count)
            {
                cbbCl.SelectedIndex = _curIndex;
            }
        }
    }
}
