using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    partial class SearchByLocalListDataForm
    {
        /// <summary>
        /// 上方：查找方式（自由查找或按勾选字段匹配）与调用选项；下方：查到的清单。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new SplitContainer();
            this.groupBox1 = new GroupBox();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.rbtSearch = new RadioButton();
            this.cbFilter = new ComboBox();
            this.tbSearch = new TextBoxEx();
            this.btnSearch = new Button();
            this.rbtMatch = new RadioButton();
            this.ckbMatchMC = new CheckBox();
            this.txtMC = new TextBox();
            this.label1 = new Label();
            this.ckbMatchTZ = new CheckBox();
            this.txtTZ = new TextBox();
            this.label2 = new Label();
            this.ckbMatchBH = new CheckBox();
            this.cbMatchBHRange = new ComboBox();
            this.cbBH = new ComboBox();
            this.label3 = new Label();
            this.ckbMatchDW = new CheckBox();
            this.txtDW = new TextBox();
            this.label4 = new Label();
            this.ckbMatchDJ = new CheckBox();
            this.ckbMatchSL = new CheckBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.flowLayoutPanel2 = new Panel();
            this.invokeDataActionKindPanel1 = new InvokeDataActionKindPanle();
            this.panel1 = new Panel();
            this.chkUseSl = new CheckBox();
            this.ckbNextQd = new CheckBox();
            this.ckbKeepDj = new CheckBox();
            this.btnDyde = new Button();
            this.button1 = new Button();
            this.tlItems = new cxTreeListPlus();
            this.InplaceDefaultEditor = new RepositoryItemTextEdit();
            this._XMMC_ = new RepositoryItemMemoEdit();
            this.riDW = new RepositoryItemComboBox();
            this.ComboBoxForLB = new RepositoryItemComboBox();
            this.CheckEditForZYXM = new RepositoryItemCheckEdit();
            this.ComboBoxForDW = new RepositoryItemComboBox();
            this.riNone = new RepositoryItemTextEdit();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn14 = new TreeListColumn();
            this.treeListColumn16 = new TreeListColumn();
            this.treeListColumn17 = new TreeListColumn();
            this.treeListColumn28 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand7 = new TreeListBand();
            this.treeListBand12 = new TreeListBand();
            this.treeListBand17 = new TreeListBand();
            this.treeListBand18 = new TreeListBand();
            this.treeListBand19 = new TreeListBand();
            this.treeListBand20 = new TreeListBand();
            this.treeListBand21 = new TreeListBand();
            this.treeListBand22 = new TreeListBand();
            this.treeListBand23 = new TreeListBand();
            this.treeListBand24 = new TreeListBand();
            this.treeListBand25 = new TreeListBand();
            this.treeListBand26 = new TreeListBand();
            this.treeListBand27 = new TreeListBand();
            this.treeListBand28 = new TreeListBand();
            this.treeListBand29 = new TreeListBand();
            this.treeListBand30 = new TreeListBand();
            this.treeListBand31 = new TreeListBand();
            this.SuspendLayout();
            // 
            // 查找方式
            // 
            this.rbtSearch.Text = "查找";
            this.rbtSearch.AutoSize = true;
            this.rbtSearch.Checked = true;
            this.cbFilter.Width = 160;
            this.tbSearch.Visible = false;
            this.btnSearch.Text = "查找";
            this.btnSearch.AutoSize = true;
            this.rbtMatch.Text = "匹配";
            this.rbtMatch.AutoSize = true;
            this.ckbMatchMC.Text = "名称";
            this.ckbMatchMC.AutoSize = true;
            this.txtMC.Width = 120;
            this.ckbMatchTZ.Text = "特征";
            this.ckbMatchTZ.AutoSize = true;
            this.txtTZ.Width = 120;
            this.ckbMatchBH.Text = "编号";
            this.ckbMatchBH.AutoSize = true;
            this.cbMatchBHRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMatchBHRange.Items.AddRange(new object[] { "", "等于", "大于等于", "小于等于", "大于", "小于", "包括区间", "不包括区间", "原样" });
            this.cbMatchBHRange.Width = 90;
            this.cbBH.Width = 110;
            this.ckbMatchDW.Text = "单位";
            this.ckbMatchDW.AutoSize = true;
            this.txtDW.Width = 60;
            this.ckbMatchDJ.Text = "单价";
            this.ckbMatchDJ.AutoSize = true;
            this.ckbMatchSL.Text = "定额消耗量";
            this.ckbMatchSL.AutoSize = true;
            this.label1.Visible = false;
            this.label2.Visible = false;
            this.label3.Visible = false;
            this.label4.Visible = false;
            this.label5.Visible = false;
            this.label6.Visible = false;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Controls.AddRange(new Control[] {
                this.rbtSearch, this.cbFilter, this.tbSearch, this.btnSearch, this.rbtMatch,
                this.ckbMatchMC, this.label1, this.txtMC, this.ckbMatchTZ, this.label2, this.txtTZ,
                this.ckbMatchBH, this.label3, this.cbMatchBHRange, this.cbBH, this.ckbMatchDW, this.label4, this.txtDW,
                this.ckbMatchDJ, this.ckbMatchSL, this.label5, this.label6 });
            this.groupBox1.Text = "查找条件";
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            // 
            // 调用选项
            // 
            this.chkUseSl.Text = "替换工程量";
            this.chkUseSl.AutoSize = true;
            this.chkUseSl.Dock = DockStyle.Left;
            this.ckbNextQd.Text = "调用后到下一条";
            this.ckbNextQd.AutoSize = true;
            this.ckbNextQd.Dock = DockStyle.Left;
            this.ckbKeepDj.Text = "保留单价";
            this.ckbKeepDj.AutoSize = true;
            this.ckbKeepDj.Dock = DockStyle.Left;
            this.btnDyde.Text = "指定定额";
            this.btnDyde.Dock = DockStyle.Right;
            this.button1.Text = "关闭";
            this.button1.Dock = DockStyle.Right;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.AddRange(new Control[] { this.btnDyde, this.button1, this.ckbKeepDj, this.ckbNextQd, this.chkUseSl });
            this.invokeDataActionKindPanel1.Dock = DockStyle.Left;
            this.flowLayoutPanel2.Dock = DockStyle.Bottom;
            this.flowLayoutPanel2.Height = 30;
            this.flowLayoutPanel2.Controls.Add(this.panel1);
            this.flowLayoutPanel2.Controls.Add(this.invokeDataActionKindPanel1);
            // 
            // 查到的清单
            // 
            Column(this.treeListColumn1, "编号", "BH", 0, this.InplaceDefaultEditor);
            Column(this.treeListColumn3, "名称", "MC", 1, this._XMMC_);
            Column(this.treeListColumn14, "项目特征", "TZ", 2, this._XMMC_);
            Column(this.treeListColumn4, "单位", "DW", 3, this.riDW);
            Column(this.treeListColumn16, "单价", "DJ", 4, this.riNone);
            Column(this.treeListColumn17, "类别", "LB", 5, this.ComboBoxForLB);
            Column(this.treeListColumn28, "预算上限", "YsUplimit", 6, this.riNone);
            Column(this.treeListColumn5, "预算下限", "YsLowerlimit", 7, this.riNone);
            Column(this.treeListColumn2, "预算值", "YsValue", 8, this.riNone);
            this.tlItems.Columns.AddRange(new TreeListColumn[] {
                this.treeListColumn1, this.treeListColumn3, this.treeListColumn14, this.treeListColumn4,
                this.treeListColumn16, this.treeListColumn17, this.treeListColumn28, this.treeListColumn5, this.treeListColumn2 });
            this.tlItems.Dock = DockStyle.Fill;
            this.tlItems.OptionsBehavior.Editable = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.tlItems);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel2);
            // 
            // SearchByLocalListDataForm
            // 
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.splitContainer1);
            this.Name = "SearchByLocalListDataForm";
            this.Text = "本地工程数据清单";
            this.ResumeLayout(false);
        }

        private static void Column(TreeListColumn column, string caption, string field, int index, RepositoryItem edit)
        {
            column.Caption = caption;
            column.FieldName = field;
            column.Tag = field;
            column.Visible = true;
            column.VisibleIndex = index;
            column.ColumnEdit = edit;
        }
    }
}
