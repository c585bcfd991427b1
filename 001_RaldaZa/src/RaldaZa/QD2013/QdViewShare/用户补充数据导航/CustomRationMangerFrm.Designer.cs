namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    partial class CustomRationMangerFrm
    {
        private static System.Windows.Forms.ToolStripButton Button(string name, string text, System.EventHandler click)
        {
            var button = new System.Windows.Forms.ToolStripButton { Name = name, Text = text, DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text };
            if (click != null)
                button.Click += click;
            return button;
        }

        private static DevExpress.XtraTreeList.Columns.TreeListColumn Column(string caption, string fieldName, int width)
        {
            return new DevExpress.XtraTreeList.Columns.TreeListColumn { Caption = caption, FieldName = fieldName, Name = fieldName, Visible = true, Width = width };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvRationCatalog = new System.Windows.Forms.TreeView();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = Button("toolStripButton1", "新增目录", this.btnAddCatalogNode_Click);
            this.toolStripButton2 = Button("toolStripButton2", "删除目录", this.simpleButton21_Click);
            this.toolStripButton3 = Button("toolStripButton3", "修改目录", this.simpleButton25_Click);
            this.toolStripButton4 = Button("toolStripButton4", "定额分类", this.simpleButton24_Click);
            this.toolStripButton5 = Button("toolStripButton5", "", null);
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnAddRation = Button("tsBtnAddRation", "新增", this.tsBtnAddRation_Click);
            this.btnInsertRation = Button("btnInsertRation", "插入", this.btnInsertRation_Click);
            this.btnDeleteRation = Button("btnDeleteRation", "删除", this.btnDeleteRation_Click);
            this.btnDeleteAllRation = Button("btnDeleteAllRation", "全部删除", this.btnDeleteAllRation_Click);
            this.btnCopy = Button("btnCopy", "复制", this.btnCopy_Click);
            this.btnInsertPaste = Button("btnInsertPaste", "插入粘贴", this.btnInsertPaste_Click);
            this.btnUpdatePaste = Button("btnUpdatePaste", "覆盖粘贴", this.btnUpdatePaste_Click);
            this.btnMoveUp = Button("btnMoveUp", "上移", this.btnMoveUp_Click);
            this.btnRationMoveDown = Button("btnRationMoveDown", "下移", this.btnRationMoveDown_Click);
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel { Name = "toolStripLabel1", Text = "查找" };
            this.txtFindText = new System.Windows.Forms.ToolStripTextBox { Name = "txtFindText" };
            this.btnExportExcel = Button("btnExportExcel", "打印", this.btnExportExcel_Click);
            this.btnImportExcel = Button("btnImportExcel", "导入Excel", this.btnImportExcel_Click);
            this.panel5 = new System.Windows.Forms.Panel();
            this.tlRation = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn1 = Column("编号", "BH", 90);
            this.treeListColumn2 = Column("名称", "MC", 200);
            this.treeListColumn3 = Column("单位", "DW", 50);
            this.treeListColumn4 = Column("单价", "DJ", 70);
            this.treeListColumn5 = Column("人工费", "RGF", 70);
            this.treeListColumn6 = Column("材料费", "CLF", 70);
            this.treeListColumn7 = Column("机械费", "JXF", 70);
            this.treeListColumn17 = Column("工作内容", "GZNR", 200);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tlRationContent = new RaldaZa.UIControl.cxTreeList();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnAddMaterial = Button("btnAddMaterial", "新增", this.btnAddMaterial_Click);
            this.btnInsertMaterial = Button("btnInsertMaterial", "插入", this.btnInsertMaterial_Click);
            this.btnDeleteMaterial = Button("btnDeleteMaterial", "删除", this.btnDeleteMaterial_Click);
            this.btnCopyMaterial = Button("btnCopyMaterial", "复制", this.btnCopyMaterial_Click);
            this.btnPasteMaterial = Button("btnPasteMaterial", "粘贴", this.btnPasteMaterial_Click);
            this.tlMaterial = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumn8 = Column("编号", "MatBH", 90);
            this.treeListColumn9 = Column("名称", "ClMc", 160);
            this.treeListColumn10 = Column("规格", "ClGg", 80);
            this.treeListColumn11 = Column("单位", "ClDw", 50);
            this.treeListColumn12 = Column("单价", "ClDj", 70);
            this.treeListColumn13 = Column("含量", "HL", 70);
            this.treeListColumn14 = Column("合价", "CLHJ", 70);
            this.treeListColumn15 = Column("品牌", "PP", 70);
            this.treeListColumn16 = Column("主材", "ZC", 50);
            this.panel6 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // 目录：新增、删除、修改、分类
            // 
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripButton4 });
            this.tvRationCatalog.Name = "tvRationCatalog";
            this.tvRationCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvRationCatalog.HideSelection = false;
            this.tvRationCatalog.LabelEdit = true;
            this.tvRationCatalog.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvRationCatalog_AfterLabelEdit);
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Width = 220;
            this.panel1.Controls.Add(this.tvRationCatalog);
            this.panel1.Controls.Add(this.toolStrip3);
            // 
            // 定额
            // 
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsBtnAddRation, this.btnInsertRation, this.btnDeleteRation, this.btnDeleteAllRation,
                this.btnCopy, this.btnInsertPaste, this.btnUpdatePaste, this.btnMoveUp, this.btnRationMoveDown, this.toolStripLabel1, this.txtFindText, this.btnExportExcel, this.btnImportExcel });
            this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
            this.panel4.Name = "panel4";
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Height = 27;
            this.panel4.Controls.Add(this.toolStrip1);
            this.tlRation.Name = "tlRation";
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4,
                this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn17 });
            this.tlRation.OptionsSelection.MultiSelect = true;
            this.tlRation.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlRation_FocusedNodeChanged);
            this.panel5.Name = "panel5";
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Controls.Add(this.tlRation);
            this.panel5.Controls.Add(this.panel4);
            // 
            // 定额组成与主材
            // 
            this.tlRationContent.Name = "tlRationContent";
            this.tlRationContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.tlRationContent.Width = 360;
            this.tlRationContent.AddColumn("编号", "MatBH", 90, false);
            this.tlRationContent.AddColumn("名称", "ClMc", 160, false);
            this.tlRationContent.AddColumn("单位", "ClDw", 50, false);
            this.tlRationContent.AddColumn("含量", "HL", 60, false);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnAddMaterial, this.btnInsertMaterial, this.btnDeleteMaterial, this.btnCopyMaterial, this.btnPasteMaterial });
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn8, this.treeListColumn9, this.treeListColumn10, this.treeListColumn11,
                this.treeListColumn12, this.treeListColumn13, this.treeListColumn14, this.treeListColumn15, this.treeListColumn16 });
            this.tlMaterial.OptionsSelection.MultiSelect = true;
            this.tlMaterial.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tlMaterial_KeyUp);
            this.panel3.Name = "panel3";
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Controls.Add(this.tlMaterial);
            this.panel3.Controls.Add(this.toolStrip2);
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.tlRationContent);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.panel6.Name = "panel6";
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Width = 0;
            // 
            // CustomRationMangerFrm
            // 
            this.ClientSize = new System.Drawing.Size(1100, 620);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel1);
            this.Name = "CustomRationMangerFrm";
            this.Text = "用户补充定额维护";
            this.Load += new System.EventHandler(this.CustomRationMangerFrm_Load);
            this.ResumeLayout(false);
        }
    }
}
