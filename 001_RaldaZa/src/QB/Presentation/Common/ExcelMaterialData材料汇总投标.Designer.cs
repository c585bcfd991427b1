namespace QB.Presentation.Common
{
    partial class ExcelMaterialData材料汇总投标
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Panel panel2;
            this.lbMaterials = new System.Windows.Forms.ListBox();
            this.rbMached = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.lbFilterField = new System.Windows.Forms.Label();
            this.chkMC = new System.Windows.Forms.CheckBox();
            this.chkDW = new System.Windows.Forms.CheckBox();
            this.chkGG = new System.Windows.Forms.CheckBox();
            this.chkDJ = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlMaterialGrid = new RaldaZa.UIControl.cxTreeList();
            this.treeListColumnBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnMC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnGG = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnSL = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnHJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnCheck = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.popEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.chkSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            panel2 = new System.Windows.Forms.Panel();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterialGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(this.lbMaterials);
            splitContainer1.Panel1.Controls.Add(panel2);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(this.tlMaterialGrid);
            splitContainer1.Panel2.Controls.Add(this.panel1);
            splitContainer1.Size = new System.Drawing.Size(804, 300);
            splitContainer1.SplitterDistance = 206;
            splitContainer1.TabIndex = 3;
            // 
            // lbMaterials
            // 
            this.lbMaterials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMaterials.FormattingEnabled = true;
            this.lbMaterials.ItemHeight = 12;
            this.lbMaterials.Location = new System.Drawing.Point(0, 48);
            this.lbMaterials.Name = "lbMaterials";
            this.lbMaterials.Size = new System.Drawing.Size(206, 252);
            this.lbMaterials.TabIndex = 1;
            this.lbMaterials.DoubleClick += new System.EventHandler(this.lbMaterials_DoubleClick);
            // 
            // panel2
            // 
            panel2.Controls.Add(this.chkDJ);
            panel2.Controls.Add(this.chkGG);
            panel2.Controls.Add(this.chkDW);
            panel2.Controls.Add(this.chkMC);
            panel2.Controls.Add(this.rbMached);
            panel2.Controls.Add(this.rbAll);
            panel2.Controls.Add(this.lbFilterField);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(206, 48);
            panel2.TabIndex = 0;
            // 
            // rbMached
            // 
            this.rbMached.AutoSize = true;
            this.rbMached.Location = new System.Drawing.Point(106, 26);
            this.rbMached.Name = "rbMached";
            this.rbMached.Size = new System.Drawing.Size(83, 16);
            this.rbMached.TabIndex = 1;
            this.rbMached.TabStop = true;
            this.rbMached.Text = "已匹配材料";
            this.rbMached.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(28, 26);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(71, 16);
            this.rbAll.TabIndex = 2;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "数据来源";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // lbFilterField
            // 
            this.lbFilterField.AutoSize = true;
            this.lbFilterField.Location = new System.Drawing.Point(29, 5);
            this.lbFilterField.Name = "lbFilterField";
            this.lbFilterField.Size = new System.Drawing.Size(65, 12);
            this.lbFilterField.TabIndex = 5;
            this.lbFilterField.Text = "checkField";
            // 
            // chkMC
            // 
            this.chkMC.AutoSize = true;
            this.chkMC.Location = new System.Drawing.Point(3, 26);
            this.chkMC.Name = "chkMC";
            this.chkMC.Size = new System.Drawing.Size(15, 14);
            this.chkMC.TabIndex = 6;
            this.chkMC.UseVisualStyleBackColor = true;
            this.chkMC.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkDW
            // 
            this.chkDW.AutoSize = true;
            this.chkDW.Location = new System.Drawing.Point(103, 3);
            this.chkDW.Name = "chkDW";
            this.chkDW.Size = new System.Drawing.Size(15, 14);
            this.chkDW.TabIndex = 7;
            this.chkDW.UseVisualStyleBackColor = true;
            this.chkDW.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkGG
            // 
            this.chkGG.AutoSize = true;
            this.chkGG.Location = new System.Drawing.Point(3, 3);
            this.chkGG.Name = "chkGG";
            this.chkGG.Size = new System.Drawing.Size(15, 14);
            this.chkGG.TabIndex = 8;
            this.chkGG.UseVisualStyleBackColor = true;
            this.chkGG.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkDJ
            // 
            this.chkDJ.AutoSize = true;
            this.chkDJ.Location = new System.Drawing.Point(103, 26);
            this.chkDJ.Name = "chkDJ";
            this.chkDJ.Size = new System.Drawing.Size(15, 14);
            this.chkDJ.TabIndex = 9;
            this.chkDJ.UseVisualStyleBackColor = true;
            this.chkDJ.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tlMaterialGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(594, 300);
            this.panel1.TabIndex = 1;
            // 
            // tlMaterialGrid
            // 
            this.tlMaterialGrid.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.tlMaterialGrid.Appearance.EvenRow.Options.UseBackColor = true;
            this.tlMaterialGrid.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnBH,
            this.treeListColumnMC,
            this.treeListColumnDW,
            this.treeListColumnGG,
            this.treeListColumnSL,
            this.treeListColumnDJ,
            this.treeListColumnHJ,
            this.treeListColumnCheck});
            this.tlMaterialGrid.CustomizationFormBounds = new System.Drawing.Rectangle(881, 446, 212, 230);
            this.tlMaterialGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMaterialGrid.Location = new System.Drawing.Point(0, 0);
            this.tlMaterialGrid.Name = "tlMaterialGrid";
            this.tlMaterialGrid.OptionsBehavior.Editable = false;
            this.tlMaterialGrid.OptionsNavigation.UseOfficeStyleNavigation = false;
            this.tlMaterialGrid.OptionsPrint.AutoRowHeight = false;
            this.tlMaterialGrid.OptionsPrint.PageScaleFactor = 50;
            this.tlMaterialGrid.OptionsPrint.PageScaleMode = DevExpress.XtraTreeList.PageScaleMode.ControlScaleFactor;
            this.tlMaterialGrid.OptionsSelection.InvertSelection = true;
            this.tlMaterialGrid.OptionsView.ShowCheckBoxes = true;
            this.tlMaterialGrid.OptionsView.ShowColumns = false;
            this.tlMaterialGrid.OptionsView.ShowIndentAsRowStyle = true;
            this.tlMaterialGrid.Size = new System.Drawing.Size(594, 300);
            this.tlMaterialGrid.TabIndex = 0;
            this.tlMaterialGrid.GetNodeValue += new RaldaZa.UIControl.GetNodeValueEventHandler(this.DoGetNodeValue);
            this.tlMaterialGrid.SetNodeValue += new RaldaZa.UIControl.SetNodeValueEventHandler(this.DoSetNodeValue);
            this.tlMaterialGrid.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlMaterialGrid_CustomDrawNodeCell);
            this.tlMaterialGrid.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlMaterialGrid_CustomDrawNodeIndicator);
            this.tlMaterialGrid.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.tlMaterialGrid_CellValueChanging);
            this.tlMaterialGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlMaterialGrid_MouseDown);
            // 
            // treeListColumnBH
            // 
            this.treeListColumnBH.Caption = "编号";
            this.treeListColumnBH.FieldName = "BH";
            this.treeListColumnBH.Name = "treeListColumnBH";
            this.treeListColumnBH.Visible = true;
            this.treeListColumnBH.VisibleIndex = 0;
            this.treeListColumnBH.Width = 53;
            // 
            // treeListColumnMC
            // 
            this.treeListColumnMC.Caption = "名称";
            this.treeListColumnMC.Name = "treeListColumnMC";
            this.treeListColumnMC.Visible = true;
            this.treeListColumnMC.VisibleIndex = 1;
            this.treeListColumnMC.Width = 212;
            // 
            // treeListColumnDW
            // 
            this.treeListColumnDW.Caption = "单位";
            this.treeListColumnDW.FieldName = "DW";
            this.treeListColumnDW.Name = "treeListColumnDW";
            this.treeListColumnDW.Visible = true;
            this.treeListColumnDW.VisibleIndex = 2;
            this.treeListColumnDW.Width = 59;
            // 
            // treeListColumnGG
            // 
            this.treeListColumnGG.Caption = "规格";
            this.treeListColumnGG.FieldName = "GG";
            this.treeListColumnGG.Name = "treeListColumnGG";
            this.treeListColumnGG.Visible = true;
            this.treeListColumnGG.VisibleIndex = 3;
            this.treeListColumnGG.Width = 187;
            // 
            // treeListColumnSL
            // 
            this.treeListColumnSL.Caption = "数量";
            this.treeListColumnSL.FieldName = "SL";
            this.treeListColumnSL.Name = "treeListColumnSL";
            this.treeListColumnSL.Visible = true;
            this.treeListColumnSL.VisibleIndex = 4;
            this.treeListColumnSL.Width = 59;
            // 
            // treeListColumnDJ
            // 
            this.treeListColumnDJ.Caption = "单价";
            this.treeListColumnDJ.FieldName = "DJ";
            this.treeListColumnDJ.Name = "treeListColumnDJ";
            this.treeListColumnDJ.Visible = true;
            this.treeListColumnDJ.VisibleIndex = 5;
            this.treeListColumnDJ.Width = 59;
            // 
            // treeListColumnHJ
            // 
            this.treeListColumnHJ.Caption = "合计";
            this.treeListColumnHJ.FieldName = "HJ";
            this.treeListColumnHJ.Name = "treeListColumnHJ";
            this.treeListColumnHJ.Visible = true;
            this.treeListColumnHJ.VisibleIndex = 6;
            this.treeListColumnHJ.Width = 59;
            // 
            // treeListColumnCheck
            // 
            this.treeListColumnCheck.ColumnEdit = this.popEdit;
            this.treeListColumnCheck.Name = "treeListColumnCheck";
            this.treeListColumnCheck.Visible = true;
            this.treeListColumnCheck.VisibleIndex = 7;
            this.treeListColumnCheck.Width = 100;
            // 
            // popEdit
            // 
            this.popEdit.AutoHeight = false;
            this.popEdit.Name = "popEdit";
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // chkSelect
            // 
            this.chkSelect.AutoHeight = false;
            this.chkSelect.Name = "chkSelect";
            // 
            // ExcelMaterialData材料汇总投标
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Name = "ExcelMaterialData材料汇总投标";
            this.Size = new System.Drawing.Size(804, 300);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlMaterialGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelect)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListBox lbMaterials;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbMached;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.Label lbFilterField;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public RaldaZa.UIControl.cxTreeList tlMaterialGrid;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnMC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnGG;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSL;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDJ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnHJ;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit popEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelect;
        private System.Windows.Forms.CheckBox chkDJ;
        private System.Windows.Forms.CheckBox chkGG;
        private System.Windows.Forms.CheckBox chkDW;
        private System.Windows.Forms.CheckBox chkMC;
    }
}
