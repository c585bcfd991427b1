namespace RaldaZa.QD2013.QdViewShare.企业数据.组价库
{
    partial class XmCompositionFrm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbApplyRange = new System.Windows.Forms.ComboBox();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
            this.btnMatchRule = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.Panel();
            this.invokeDataActionKindPanel1 = new RaldaZa.QD2013.BaseNavigation.InvokeDataActionKindPanle();
            this.chkHs = new System.Windows.Forms.CheckBox();
            this.chkSl = new System.Windows.Forms.CheckBox();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cblTags = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtTagFilter = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tlZjQdInfo = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tlZjFaInfos = new RaldaZa.UIControl.cxTreeListPlus();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ResultTL resultTL = new ResultTL();
            this.SuspendLayout();
            // 
            // 查询条件
            // 
            this.label2.Text = "清单名称";
            this.label2.AutoSize = true;
            this.label2.SetBounds(4, 8, 60, 20);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.SetBounds(66, 4, 140, 21);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.label3.Text = "标签";
            this.label3.AutoSize = true;
            this.label3.SetBounds(212, 8, 40, 20);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.SetBounds(252, 4, 160, 21);
            this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.popupContainerEdit1_Properties_QueryPopUp);
            this.cbApplyRange.Name = "cbApplyRange";
            this.cbApplyRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbApplyRange.SetBounds(418, 4, 100, 21);
            this.cbApplyRange.SelectedIndexChanged += new System.EventHandler(this.cbApplyRange_SelectedIndexChanged);
            this.btnMatchRule.Name = "btnMatchRule";
            this.btnMatchRule.Text = "匹配组价";
            this.btnMatchRule.SetBounds(524, 3, 75, 23);
            this.btnMatchRule.Click += new System.EventHandler(this.btnMatchRule_Click);
            this.btnClear.Name = "btnClear";
            this.btnClear.Text = "清除";
            this.btnClear.SetBounds(604, 3, 60, 23);
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.label2, this.txtSearch, this.label3, this.popupContainerEdit1, this.cbApplyRange, this.btnMatchRule, this.btnClear });
            // 
            // 调用方式
            // 
            this.chkHs.Name = "chkHs";
            this.chkHs.Text = "换算";
            this.chkHs.Checked = true;
            this.chkHs.SetBounds(4, 4, 60, 20);
            this.chkSl.Name = "chkSl";
            this.chkSl.Text = "数量";
            this.chkSl.Checked = true;
            this.chkSl.SetBounds(68, 4, 60, 20);
            this.invokeDataActionKindPanel1.SetBounds(132, 0, 300, 28);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel2.Width = 440;
            this.flowLayoutPanel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.chkHs, this.chkSl, this.invokeDataActionKindPanel1 });
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Height = 30;
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.flowLayoutPanel2);
            // 
            // 标签
            // 
            this.txtTagFilter.Name = "txtTagFilter";
            this.txtTagFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTagFilter.TextChanged += new System.EventHandler(this.txtTagFilter_TextChanged);
            this.cblTags.Name = "cblTags";
            this.cblTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Controls.Add(this.cblTags);
            this.panel3.Controls.Add(this.txtTagFilter);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.SetBounds(60, 4, 60, 23);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(126, 4, 60, 23);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Height = 30;
            this.panel4.Controls.Add(this.btnOk);
            this.panel4.Controls.Add(this.btnCancel);
            this.popupContainerControl1.Size = new System.Drawing.Size(200, 240);
            this.popupContainerControl1.Controls.Add(this.panel3);
            this.popupContainerControl1.Controls.Add(this.panel4);
            // 
            // 组价库：清单编码、名称、单位
            // 
            this.treeListColumn3.Caption = "清单编码";
            this.treeListColumn3.FieldName = "_XMBH_";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.Width = 110;
            this.treeListColumn4.Caption = "清单名称";
            this.treeListColumn4.FieldName = "_XMMC_";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.Width = 200;
            this.treeListColumn5.Caption = "单位";
            this.treeListColumn5.FieldName = "_DW_";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.Width = 60;
            this.tlZjQdInfo.Name = "tlZjQdInfo";
            this.tlZjQdInfo.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn3, this.treeListColumn4, this.treeListColumn5 });
            this.tlZjQdInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlZjQdInfo.OptionsBehavior.Editable = false;
            this.tlZjQdInfo.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlZjQdInfo_FocusedNodeChanged);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // 组价分析：组价方案与组价结果
            // 
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Visible = true;
            this.treeListColumn6.Caption = "名称";
            this.treeListColumn6.FieldName = "MC";
            this.treeListColumn6.Visible = true;
            this.treeListColumn7.Caption = "单位";
            this.treeListColumn7.FieldName = "DW";
            this.treeListColumn7.Visible = true;
            this.treeListColumn14.Caption = "数量";
            this.treeListColumn14.FieldName = "SL";
            this.treeListColumn14.Visible = true;
            this.tlZjFaInfos.Name = "tlZjFaInfos";
            this.tlZjFaInfos.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn6, this.treeListColumn7, this.treeListColumn14 });
            this.tlZjFaInfos.Dock = System.Windows.Forms.DockStyle.Left;
            this.tlZjFaInfos.Width = 300;
            this.tlZjFaInfos.OptionsBehavior.Editable = false;
            this.tlZjFaInfos.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tlZjFaInfos_MouseDoubleClick);
            resultTL.Name = "resultTL";
            resultTL.Dock = System.Windows.Forms.DockStyle.Fill;
            resultTL.OptionsBehavior.Editable = false;
            resultTL.AddColumn("编码", "BH", 100, false);
            resultTL.AddColumn("名称", "MC", 200, false);
            resultTL.AddColumn("单位", "DW", 60, false);
            resultTL.AddColumn("数量", "SL", 80, false);
            resultTL.AddColumn("单价", "DJ", 80, false);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Height = 200;
            this.panel2.Controls.Add(resultTL);
            this.panel2.Controls.Add(this.tlZjFaInfos);
            // 
            // XmCompositionFrm
            // 
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.tlZjQdInfo);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.popupContainerControl1);
            this.Name = "XmCompositionFrm";
            this.Text = "组价库";
            this.Shown += new System.EventHandler(this.XmCompositionFrm_Shown);
            this.VisibleChanged += new System.EventHandler(this.XmCompositionFrm_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
