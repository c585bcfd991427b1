using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.ImportExcelHelpersV2
{
    partial class FrmExcelView
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExcelView));
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnDetailFuncExplain = new System.Windows.Forms.Button();
            this.cbAutoIdent = new System.Windows.Forms.CheckBox();
            this.btnOpenExcelFile = new System.Windows.Forms.Button();
            this.lblExcelFile = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbDatas = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtFaDesc = new System.Windows.Forms.TextBox();
            this.cbFa = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbSheetNames = new System.Windows.Forms.ComboBox();
            this.lbUnidentified = new System.Windows.Forms.ListBox();
            this.cmsUnidentified = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.清单项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.定额项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.同上项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.无效数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tbUnidentifiedFilter = new System.Windows.Forms.TextBox();
            this.panelTabContainer = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAutoIdent = new System.Windows.Forms.ToolStripButton();
            this.btnIdentHeader = new System.Windows.Forms.ToolStripButton();
            this.btnIdentRows = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panelToolStrip = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.spreadsheetControl1)).BeginInit();
            this.IdentHeadCheckBox = new System.Windows.Forms.CheckBox();
            this.IdentBasisCheckBox = new System.Windows.Forms.CheckBox();
            this.FinalMaterialPriceCheckBox = new System.Windows.Forms.CheckBox();
            this.FinalMachinePriceCheckBox = new System.Windows.Forms.CheckBox();
            this.IdentFirstColCheckBox = new System.Windows.Forms.CheckBox();
            this.IdentSecondColCheckBox = new System.Windows.Forms.CheckBox();
            this.IdentGCNameCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoIdentCheckBox = new System.Windows.Forms.CheckBox();
            this.IsCalcBylabourPriceCheckBox = new System.Windows.Forms.CheckBox();
            this.previewAllDE = new System.Windows.Forms.CheckBox();
            this.previewAllTN = new System.Windows.Forms.CheckBox();
            this.toggleSGDW = new System.Windows.Forms.CheckBox();
            this.toggleJsyGF = new System.Windows.Forms.CheckBox();
            this.cbIndicatorsRemate = new System.Windows.Forms.CheckBox();
            this.cbIndicatorsRelatedShow = new System.Windows.Forms.CheckBox();
            this.cbIdentTitleShow = new System.Windows.Forms.CheckBox();
            this.cbIdentRowsShow = new System.Windows.Forms.CheckBox();
            this.cbIdentSourcePrice = new System.Windows.Forms.CheckBox();
            this.cbIdentSJ = new System.Windows.Forms.CheckBox();
            this.cbIdentNumber = new System.Windows.Forms.CheckBox();
            this.cbIdentCompleteItem = new System.Windows.Forms.CheckBox();
            this.cbIdentOutlay = new System.Windows.Forms.CheckBox();
            this.rbtnRadio1 = new System.Windows.Forms.RadioButton();
            this.rbtn定额行集合 = new System.Windows.Forms.RadioButton();
            this.rbtn清单行集合 = new System.Windows.Forms.RadioButton();
            this.rbtn工料机输入行集合 = new System.Windows.Forms.RadioButton();
            this.rbtn补充输入行集合 = new System.Windows.Forms.RadioButton();
            this.rbtn常用清单算定额 = new System.Windows.Forms.RadioButton();
            this.IdentGCLabel = new System.Windows.Forms.Label();
            this.IdentDxLabel = new System.Windows.Forms.Label();
            this.Label_Alert = new System.Windows.Forms.Label();
            this.usdLabel = new System.Windows.Forms.Label();
            this.cbBGCInfo = new System.Windows.Forms.ComboBox();
            this.cbBDxInfo = new System.Windows.Forms.ComboBox();
            this.headRowCount = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelIdents = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTabContent = new System.Windows.Forms.Panel();
            this.popupMenu3 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmvSd = new DevExpress.XtraBars.BarButtonItem();
            this.cmsInsert = new DevExpress.XtraBars.BarButtonItem();
            this.cmsInsertMx = new DevExpress.XtraBars.BarButtonItem();
            this.cmsSplit = new DevExpress.XtraBars.BarButtonItem();
            this.mergedCell = new DevExpress.XtraBars.BarButtonItem();
            this.autoCjcx = new DevExpress.XtraBars.BarButtonItem();
            this.contextFzy = new DevExpress.XtraBars.BarButtonItem();
            this.contextLzy = new DevExpress.XtraBars.BarButtonItem();
            this.contextFzyValue = new DevExpress.XtraBars.BarButtonItem();
            this.contextLzyValue = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu4 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.contextCopy = new DevExpress.XtraBars.BarButtonItem();
            this.contextGsd = new DevExpress.XtraBars.BarButtonItem();
            this.contextKss = new DevExpress.XtraBars.BarButtonItem();
            this.contextToDB = new DevExpress.XtraBars.BarButtonItem();
            this.contextXchFzy = new DevExpress.XtraBars.BarButtonItem();
            this.contextXchLzy = new DevExpress.XtraBars.BarButtonItem();
            this.cbLocGcliByJjg = new DevExpress.XtraBars.BarButtonItem();
            this.ToolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.panel2.SuspendLayout();
            this.gbDatas.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.cmsUnidentified.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelTabContainer.SuspendLayout();
            this.panel7.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelToolStrip.SuspendLayout();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDetailFuncExplain
            // 
            this.btnDetailFuncExplain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))));
            this.btnDetailFuncExplain.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDetailFuncExplain.ForeColor = System.Drawing.Color.Purple;
            this.btnDetailFuncExplain.Location = new System.Drawing.Point(1287, 6);
            this.btnDetailFuncExplain.Name = "btnDetailFuncExplain";
            this.btnDetailFuncExplain.Size = new System.Drawing.Size(100, 25);
            this.btnDetailFuncExplain.TabIndex = 166;
            this.btnDetailFuncExplain.Text = "\"单价计算\"使用指南";
            this.btnDetailFuncExplain.UseVisualStyleBackColor = true;
            this.btnDetailFuncExplain.Visible = false;
            this.btnDetailFuncExplain.Click += new System.EventHandler(this.btnDetailFuncExplain_Click);
            // 
            // cbAutoIdent
            // 
            this.cbAutoIdent.AutoSize = true;
            this.cbAutoIdent.Checked = true;
            this.cbAutoIdent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoIdent.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.cbAutoIdent.Location = new System.Drawing.Point(592, 3);
            this.cbAutoIdent.Margin = new System.Windows.Forms.Padding(0);
            this.cbAutoIdent.Name = "cbAutoIdent";
            this.cbAutoIdent.Padding = new System.Windows.Forms.Padding(0, -2, 0, 0);
            this.cbAutoIdent.Size = new System.Drawing.Size(88, 21);
            this.cbAutoIdent.TabIndex = 3;
            this.cbAutoIdent.Text = "自动识别";
            this.cbAutoIdent.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.cbAutoIdent.UseVisualStyleBackColor = true;
            this.cbAutoIdent.Visible = false;
            this.cbAutoIdent.CheckedChanged += new System.EventHandler(this.cbAutoIdent_CheckedChanged);
            // 
            // btnOpenExcelFile
            // 
            this.btnOpenExcelFile.Location = new System.Drawing.Point(169, 6);
            this.btnOpenExcelFile.Name = "btnOpenExcelFile";
            this.btnOpenExcelFile.Size = new System.Drawing.Size(48, 25);
            this.btnOpenExcelFile.TabIndex = 0;
            this.btnOpenExcelFile.Text = "浏览";
            this.btnOpenExcelFile.UseVisualStyleBackColor = true;
            this.btnOpenExcelFile.Visible = false;
            this.btnOpenExcelFile.Click += new System.EventHandler(this.btnOpenExcelFile_Click);
            // 
            // lblExcelFile
            // 
            this.lblExcelFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblExcelFile.Location = new System.Drawing.Point(0, 0);
            this.lblExcelFile.Name = "lblExcelFile";
            this.lblExcelFile.Size = new System.Drawing.Size(74, 36);
            this.lblExcelFile.TabIndex = 162;
            this.lblExcelFile.Text = "文件位置：";
            this.lblExcelFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblExcelFile.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOk.Location = new System.Drawing.Point(608, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 49);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定保存并返回";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancle.Location = new System.Drawing.Point(133, 11);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(120, 49);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消不保存并返回";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // spreadsheetControl1
            // 
            this.spreadsheetControl1.Appearance.Disabled.Options.UseForeColor = true;
            this.spreadsheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl1.Font = new System.Drawing.Font("微软雅黑", 8.16F);
            this.spreadsheetControl1.Location = new System.Drawing.Point(0, 0);
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            this.spreadsheetControl1.Options.Behavior.CopyPasteOptions.CopyFormatting = DevExpress.XtraSpreadsheet.DocumentCapability.Enabled;
            this.spreadsheetControl1.Options.Behavior.CopyPasteOptions.CopySource = DevExpress.XtraSpreadsheet.CopySource.VisibleCellsOnly;
            this.spreadsheetControl1.Options.Behavior.CopyPasteOptions.CopyUsingOfficeClipboardFormat = DevExpress.XtraSpreadsheet.DocumentCapability.Enabled;
            this.spreadsheetControl1.Options.View.ShowWorksheetTabs = false;
            this.spreadsheetControl1.Size = new System.Drawing.Size(2200, 234);
            this.spreadsheetControl1.TabIndex = 85;
            this.spreadsheetControl1.Text = "spreadsheetControl1";
            this.spreadsheetControl1.CellBeginEdit += new DevExpress.XtraSpreadsheet.SpreadsheetCellCancelEventHandler(this.spreadsheetControl1_CellBeginEdit);
            this.spreadsheetControl1.CellValueChanged += new DevExpress.XtraSpreadsheet.CellValueChangedEventHandler(this.spreadsheetControl1_CellValueChanged);
            this.spreadsheetControl1.Enter += new System.EventHandler(this.spreadsheetControl1_Enter);
            this.spreadsheetControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spreadsheetControl1_KeyDown);
            this.spreadsheetControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.spreadsheetControl1_MouseClick);
            this.spreadsheetControl1.PopupMenuShowing += new DevExpress.XtraSpreadsheet.PopupMenuShowingEventHandler(this.spreadsheetControl1_PopupMenuShowing);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.spreadsheetControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2200, 234);
            this.panel2.TabIndex = 3;
            // 
            // gbDatas
            // 
            this.gbDatas.Controls.Add(this.panel5);
            this.gbDatas.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbDatas.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.gbDatas.Location = new System.Drawing.Point(0, 36);
            this.gbDatas.Name = "gbDatas";
            this.gbDatas.Size = new System.Drawing.Size(2200, 49);
            this.gbDatas.TabIndex = 167;
            this.gbDatas.TabStop = false;
            this.gbDatas.Text = "请选择项目类型及查看项目中列信息";
            this.gbDatas.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtFaDesc);
            this.panel5.Controls.Add(this.cbFa);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panel5.Location = new System.Drawing.Point(7, 12);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(327, 34);
            this.panel5.TabIndex = 219;
            // 
            // txtFaDesc
            // 
            this.txtFaDesc.Location = new System.Drawing.Point(95, 7);
            this.txtFaDesc.Name = "txtFaDesc";
            this.txtFaDesc.ReadOnly = true;
            this.txtFaDesc.Size = new System.Drawing.Size(227, 23);
            this.txtFaDesc.TabIndex = 229;
            // 
            // cbFa
            // 
            this.cbFa.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbFa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFa.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cbFa.FormattingEnabled = true;
            this.cbFa.Location = new System.Drawing.Point(0, 0);
            this.cbFa.Name = "cbFa";
            this.cbFa.Size = new System.Drawing.Size(90, 29);
            this.cbFa.TabIndex = 0;
            this.cbFa.Visible = false;
            this.cbFa.SelectedIndexChanged += new System.EventHandler(this.cbFa_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbDatas);
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2200, 85);
            this.panel1.TabIndex = 2;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox7.Controls.Add(this.flowLayoutPanel1);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox7.ForeColor = System.Drawing.Color.Purple;
            this.groupBox7.Location = new System.Drawing.Point(0, 36);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox7.Size = new System.Drawing.Size(2200, 49);
            this.groupBox7.TabIndex = 53;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "查看项目中列索引";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(2200, 49);
            this.flowLayoutPanel1.TabIndex = 57;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoScroll = true;
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(2200, 72);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbSheetNames);
            this.panel3.Controls.Add(this.lbUnidentified);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.lblExcelFile);
            this.panel3.Controls.Add(this.btnOpenExcelFile);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.panel3.Location = new System.Drawing.Point(0, 234);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2200, 0);
            this.panel3.TabIndex = 6;
            this.panel3.Visible = false;
            // 
            // cmbSheetNames
            // 
            this.cmbSheetNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheetNames.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.cmbSheetNames.Location = new System.Drawing.Point(74, 0);
            this.cmbSheetNames.Name = "cmbSheetNames";
            this.cmbSheetNames.Size = new System.Drawing.Size(242, 29);
            this.cmbSheetNames.TabIndex = 167;
            this.cmbSheetNames.Text = "请选择Sheet工作表";
            this.cmbSheetNames.SelectedValueChanged += new System.EventHandler(this.cmbSheetName_SelectedValueChanged);
            // 
            // lbUnidentified
            // 
            this.lbUnidentified.ContextMenuStrip = this.cmsUnidentified;
            this.lbUnidentified.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbUnidentified.Font = new System.Drawing.Font("微软雅黑", 7F);
            this.lbUnidentified.FormattingEnabled = true;
            this.lbUnidentified.HorizontalScrollbar = true;
            this.lbUnidentified.ItemHeight = 10;
            this.lbUnidentified.Location = new System.Drawing.Point(0, 51);
            this.lbUnidentified.Name = "lbUnidentified";
            this.lbUnidentified.ScrollAlwaysVisible = true;
            this.lbUnidentified.Size = new System.Drawing.Size(2200, 0);
            this.lbUnidentified.Sorted = true;
            this.lbUnidentified.TabIndex = 166;
            this.lbUnidentified.TabStop = false;
            this.lbUnidentified.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbUnidentified_DrawItem);
            this.lbUnidentified.SelectedIndexChanged += new System.EventHandler(this.lbUnidentified_SelectedIndexChanged);
            // 
            // cmsUnidentified
            // 
            this.cmsUnidentified.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.清单项ToolStripMenuItem,
            this.定额项ToolStripMenuItem,
            this.目录ToolStripMenuItem,
            this.同上项ToolStripMenuItem,
            this.无效数据ToolStripMenuItem});
            this.cmsUnidentified.Name = "cmsUnidentified";
            this.cmsUnidentified.Size = new System.Drawing.Size(147, 130);
            this.cmsUnidentified.Visible = false;
            // 
            // 清单项ToolStripMenuItem
            // 
            this.清单项ToolStripMenuItem.Enabled = false;
            this.清单项ToolStripMenuItem.Name = "清单项ToolStripMenuItem";
            this.清单项ToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.清单项ToolStripMenuItem.Text = "清单项";
            this.清单项ToolStripMenuItem.Visible = false;
            this.清单项ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 定额项ToolStripMenuItem
            // 
            this.定额项ToolStripMenuItem.Enabled = false;
            this.定额项ToolStripMenuItem.Name = "定额项ToolStripMenuItem";
            this.定额项ToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.定额项ToolStripMenuItem.Text = "定额项";
            this.定额项ToolStripMenuItem.Visible = false;
            this.定额项ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 目录ToolStripMenuItem
            // 
            this.目录ToolStripMenuItem.Enabled = false;
            this.目录ToolStripMenuItem.Name = "目录ToolStripMenuItem";
            this.目录ToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.目录ToolStripMenuItem.Text = "目录";
            this.目录ToolStripMenuItem.Visible = false;
            this.目录ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 同上项ToolStripMenuItem
            // 
            this.同上项ToolStripMenuItem.Enabled = false;
            this.同上项ToolStripMenuItem.Name = "同上项ToolStripMenuItem";
            this.同上项ToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.同上项ToolStripMenuItem.Text = "续前项";
            this.同上项ToolStripMenuItem.Visible = false;
            this.同上项ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // 无效数据ToolStripMenuItem
            // 
            this.无效数据ToolStripMenuItem.Enabled = false;
            this.无效数据ToolStripMenuItem.Name = "无效数据ToolStripMenuItem";
            this.无效数据ToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.无效数据ToolStripMenuItem.Text = "无效数据";
            this.无效数据ToolStripMenuItem.Visible = false;
            this.无效数据ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel6);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.groupBox1.Location = new System.Drawing.Point(0, 51);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(2200, 0);
            this.groupBox1.TabIndex = 54;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检测到可能未识别的行";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tbUnidentifiedFilter);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 15);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(2, 0, 2, 5);
            this.panel6.Size = new System.Drawing.Size(2200, 0);
            this.panel6.TabIndex = 166;
            // 
            // tbUnidentifiedFilter
            // 
            this.tbUnidentifiedFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbUnidentifiedFilter.Location = new System.Drawing.Point(2, 0);
            this.tbUnidentifiedFilter.Name = "tbUnidentifiedFilter";
            this.tbUnidentifiedFilter.Size = new System.Drawing.Size(2196, 29);
            this.tbUnidentifiedFilter.TabIndex = 0;
            this.tbUnidentifiedFilter.TextChanged += new System.EventHandler(this.tbUnidentifiedFilter_TextChanged);
            // 
            // panelTabContainer
            // 
            this.panelTabContainer.Controls.Add(this.panel7);
            this.panelTabContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTabContainer.Location = new System.Drawing.Point(0, 0);
            this.panelTabContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelTabContainer.Name = "panelTabContainer";
            this.panelTabContainer.Size = new System.Drawing.Size(2200, 0);
            this.panelTabContainer.TabIndex = 0;
            this.panelTabContainer.Visible = false;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(2200, 0);
            this.panel7.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAutoIdent,
            this.btnIdentHeader,
            this.btnIdentRows,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip1.Size = new System.Drawing.Size(556, 39);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // btnAutoIdent
            // 
            this.btnAutoIdent.Image = global::RaldaZa.ImportExcelHelpersV2.Properties.Resources._30;
            this.btnAutoIdent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutoIdent.ImageTransparentColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnAutoIdent.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.btnAutoIdent.Name = "btnAutoIdent";
            this.btnAutoIdent.Padding = new System.Windows.Forms.Padding(0, -2, 0, 0);
            this.btnAutoIdent.Size = new System.Drawing.Size(110, 36);
            this.btnAutoIdent.Text = "     自动识别";
            this.btnAutoIdent.Click += new System.EventHandler(this.btnAutoIdent_Click);
            // 
            // btnIdentHeader
            // 
            this.btnIdentHeader.Image = global::RaldaZa.ImportExcelHelpersV2.Properties.Resources._30;
            this.btnIdentHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIdentHeader.ImageTransparentColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnIdentHeader.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.btnIdentHeader.Name = "btnIdentHeader";
            this.btnIdentHeader.Padding = new System.Windows.Forms.Padding(0, -2, 0, 0);
            this.btnIdentHeader.Size = new System.Drawing.Size(110, 36);
            this.btnIdentHeader.Text = "     识别表头";
            this.btnIdentHeader.Click += new System.EventHandler(this.btnIdentHeader_Click);
            // 
            // btnIdentRows
            // 
            this.btnIdentRows.Image = global::RaldaZa.ImportExcelHelpersV2.Properties.Resources._30;
            this.btnIdentRows.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIdentRows.ImageTransparentColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnIdentRows.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.btnIdentRows.Name = "btnIdentRows";
            this.btnIdentRows.Padding = new System.Windows.Forms.Padding(0, -2, 0, 0);
            this.btnIdentRows.Size = new System.Drawing.Size(110, 36);
            this.btnIdentRows.Text = "     识别行";
            this.btnIdentRows.Click += new System.EventHandler(this.btnIdentRows_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.BackColor = System.Drawing.Color.White;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new System.Drawing.Size(2200, 5);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.Location = new System.Drawing.Point(3, 0);
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.Location = new System.Drawing.Point(3, 0);
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btnDetailFuncExplain);
            this.panel8.Controls.Add(this.panel10);
            this.panel8.Controls.Add(this.panelToolStrip);
            this.panel8.Controls.Add(this.panel11);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 315);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(2200, 63);
            this.panel8.TabIndex = 3;
            // 
            // panel10
            // 
            this.panel10.AutoScroll = true;
            this.panel10.Controls.Add(this.panelTabContainer);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1957, 63);
            this.panel10.TabIndex = 3;
            // 
            // panelToolStrip
            // 
            this.panelToolStrip.Controls.Add(this.toolStrip1);
            this.panelToolStrip.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelToolStrip.Location = new System.Drawing.Point(1957, 0);
            this.panelToolStrip.Name = "panelToolStrip";
            this.panelToolStrip.Size = new System.Drawing.Size(243, 63);
            this.panelToolStrip.TabIndex = 2;
            // 
            // panel11
            // 
            this.panel11.AutoScroll = true;
            this.panel11.Controls.Add(this.flowLayoutPanel3);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel11.Location = new System.Drawing.Point(2200, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(0, 63);
            this.panel11.TabIndex = 3;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(0, 63);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Image = global::RaldaZa.ImportExcelHelpersV2.Properties.Resources.行状态;
            this.pictureBox1.Location = new System.Drawing.Point(0, 28);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(2200, 27);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(2200, 28);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "groupBox4";
            // 
            this.IdentHeadCheckBox.AutoSize = true;
            this.IdentHeadCheckBox.Name = "IdentHeadCheckBox";
            this.IdentHeadCheckBox.Text = "识别表头";
            this.flowLayoutPanel2.Controls.Add(this.IdentHeadCheckBox);
            this.IdentBasisCheckBox.AutoSize = true;
            this.IdentBasisCheckBox.Name = "IdentBasisCheckBox";
            this.IdentBasisCheckBox.Text = "识别基准";
            this.flowLayoutPanel2.Controls.Add(this.IdentBasisCheckBox);
            this.FinalMaterialPriceCheckBox.AutoSize = true;
            this.FinalMaterialPriceCheckBox.Name = "FinalMaterialPriceCheckBox";
            this.FinalMaterialPriceCheckBox.Text = "材料取定价";
            this.flowLayoutPanel2.Controls.Add(this.FinalMaterialPriceCheckBox);
            this.FinalMachinePriceCheckBox.AutoSize = true;
            this.FinalMachinePriceCheckBox.Name = "FinalMachinePriceCheckBox";
            this.FinalMachinePriceCheckBox.Text = "机械取定价";
            this.flowLayoutPanel2.Controls.Add(this.FinalMachinePriceCheckBox);
            this.IdentFirstColCheckBox.AutoSize = true;
            this.IdentFirstColCheckBox.Name = "IdentFirstColCheckBox";
            this.IdentFirstColCheckBox.Text = "识别数量";
            this.flowLayoutPanel2.Controls.Add(this.IdentFirstColCheckBox);
            this.IdentSecondColCheckBox.AutoSize = true;
            this.IdentSecondColCheckBox.Name = "IdentSecondColCheckBox";
            this.IdentSecondColCheckBox.Text = "识别序号";
            this.flowLayoutPanel2.Controls.Add(this.IdentSecondColCheckBox);
            this.IdentGCNameCheckBox.AutoSize = true;
            this.IdentGCNameCheckBox.Name = "IdentGCNameCheckBox";
            this.IdentGCNameCheckBox.Text = "识别工程名称";
            this.flowLayoutPanel2.Controls.Add(this.IdentGCNameCheckBox);
            this.AutoIdentCheckBox.AutoSize = true;
            this.AutoIdentCheckBox.Name = "AutoIdentCheckBox";
            this.AutoIdentCheckBox.Text = "过滤条件";
            this.flowLayoutPanel2.Controls.Add(this.AutoIdentCheckBox);
            this.IsCalcBylabourPriceCheckBox.AutoSize = true;
            this.IsCalcBylabourPriceCheckBox.Name = "IsCalcBylabourPriceCheckBox";
            this.IsCalcBylabourPriceCheckBox.Text = "人工费取定不更新";
            this.flowLayoutPanel2.Controls.Add(this.IsCalcBylabourPriceCheckBox);
            this.previewAllDE.AutoSize = true;
            this.previewAllDE.Name = "previewAllDE";
            this.previewAllDE.Text = "预览全部定额";
            this.flowLayoutPanel2.Controls.Add(this.previewAllDE);
            this.previewAllTN.AutoSize = true;
            this.previewAllTN.Name = "previewAllTN";
            this.previewAllTN.Text = "预览全部特征";
            this.flowLayoutPanel2.Controls.Add(this.previewAllTN);
            this.toggleSGDW.AutoSize = true;
            this.toggleSGDW.Name = "toggleSGDW";
            this.toggleSGDW.Text = "施工单位";
            this.flowLayoutPanel2.Controls.Add(this.toggleSGDW);
            this.toggleJsyGF.AutoSize = true;
            this.toggleJsyGF.Name = "toggleJsyGF";
            this.toggleJsyGF.Text = "建设单位规费";
            this.flowLayoutPanel2.Controls.Add(this.toggleJsyGF);
            this.cbIndicatorsRemate.AutoSize = true;
            this.cbIndicatorsRemate.Name = "cbIndicatorsRemate";
            this.cbIndicatorsRemate.Text = "指标关联";
            this.flowLayoutPanel2.Controls.Add(this.cbIndicatorsRemate);
            this.cbIndicatorsRelatedShow.AutoSize = true;
            this.cbIndicatorsRelatedShow.Name = "cbIndicatorsRelatedShow";
            this.cbIndicatorsRelatedShow.Text = "显示关联指标";
            this.flowLayoutPanel2.Controls.Add(this.cbIndicatorsRelatedShow);
            this.cbIdentTitleShow.AutoSize = true;
            this.cbIdentTitleShow.Name = "cbIdentTitleShow";
            this.cbIdentTitleShow.Text = "显示表头识别";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentTitleShow);
            this.cbIdentRowsShow.AutoSize = true;
            this.cbIdentRowsShow.Name = "cbIdentRowsShow";
            this.cbIdentRowsShow.Text = "显示行识别";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentRowsShow);
            this.cbIdentSourcePrice.AutoSize = true;
            this.cbIdentSourcePrice.Name = "cbIdentSourcePrice";
            this.cbIdentSourcePrice.Text = "考虑源单价";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentSourcePrice);
            this.cbIdentSJ.AutoSize = true;
            this.cbIdentSJ.Name = "cbIdentSJ";
            this.cbIdentSJ.Text = "考虑双价";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentSJ);
            this.cbIdentNumber.AutoSize = true;
            this.cbIdentNumber.Name = "cbIdentNumber";
            this.cbIdentNumber.Text = "考虑工程量";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentNumber);
            this.cbIdentCompleteItem.AutoSize = true;
            this.cbIdentCompleteItem.Name = "cbIdentCompleteItem";
            this.cbIdentCompleteItem.Text = "完全相同项目";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentCompleteItem);
            this.cbIdentOutlay.AutoSize = true;
            this.cbIdentOutlay.Name = "cbIdentOutlay";
            this.cbIdentOutlay.Text = "考虑人材机系数";
            this.flowLayoutPanel2.Controls.Add(this.cbIdentOutlay);
            this.rbtnRadio1.AutoSize = true;
            this.rbtnRadio1.Name = "rbtnRadio1";
            this.rbtnRadio1.Text = "识别视图";
            this.flowLayoutPanel1.Controls.Add(this.rbtnRadio1);
            this.rbtn定额行集合.AutoSize = true;
            this.rbtn定额行集合.Name = "rbtn定额行集合";
            this.rbtn定额行集合.Text = "定额行集合";
            this.flowLayoutPanel1.Controls.Add(this.rbtn定额行集合);
            this.rbtn清单行集合.AutoSize = true;
            this.rbtn清单行集合.Name = "rbtn清单行集合";
            this.rbtn清单行集合.Text = "清单行集合";
            this.flowLayoutPanel1.Controls.Add(this.rbtn清单行集合);
            this.rbtn工料机输入行集合.AutoSize = true;
            this.rbtn工料机输入行集合.Name = "rbtn工料机输入行集合";
            this.rbtn工料机输入行集合.Text = "工料机输入行集合";
            this.flowLayoutPanel1.Controls.Add(this.rbtn工料机输入行集合);
            this.rbtn补充输入行集合.AutoSize = true;
            this.rbtn补充输入行集合.Name = "rbtn补充输入行集合";
            this.rbtn补充输入行集合.Text = "补充输入行集合";
            this.flowLayoutPanel1.Controls.Add(this.rbtn补充输入行集合);
            this.rbtn常用清单算定额.AutoSize = true;
            this.rbtn常用清单算定额.Name = "rbtn常用清单算定额";
            this.rbtn常用清单算定额.Text = "常用清单算定额";
            this.flowLayoutPanel1.Controls.Add(this.rbtn常用清单算定额);
            this.IdentGCLabel.AutoSize = true;
            this.IdentGCLabel.Name = "IdentGCLabel";
            this.IdentGCLabel.Text = "工程名称";
            this.IdentGCLabel.Visible = false;
            this.IdentDxLabel.AutoSize = true;
            this.IdentDxLabel.Name = "IdentDxLabel";
            this.IdentDxLabel.Text = "单项工程";
            this.IdentDxLabel.Visible = false;
            this.Label_Alert.AutoSize = true;
            this.Label_Alert.Name = "Label_Alert";
            this.Label_Alert.Text = "请选择工程名称";
            this.Label_Alert.Visible = false;
            this.usdLabel.AutoSize = true;
            this.usdLabel.Name = "usdLabel";
            this.usdLabel.Text = "未识别行";
            this.usdLabel.Visible = false;
            this.cbBGCInfo.Name = "cbBGCInfo";
            this.cbBGCInfo.Visible = false;
            this.cbBDxInfo.Name = "cbBDxInfo";
            this.cbBDxInfo.Visible = false;
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.IdentGCLabel, this.cbBGCInfo, this.IdentDxLabel, this.cbBDxInfo, this.Label_Alert });
            this.groupBox1.Controls.Add(this.usdLabel);
            this.headRowCount.Name = "headRowCount";
            this.headRowCount.Text = "0";
            this.flowLayoutPanel2.Controls.Add(this.headRowCount);
            this.flowLayoutPanelIdents.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanelIdents.Name = "flowLayoutPanelIdents";
            this.panel1.Controls.Add(this.flowLayoutPanelIdents);
            this.panelTabContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabContent.Name = "panelTabContent";
            this.panel2.Controls.Add(this.panelTabContent);
            this.groupBox7.Controls.Add(this.flowLayoutPanel2);
            this.cmvSd.Caption = "锁定";
            this.cmvSd.Name = "cmvSd";
            this.popupMenu3.AddItem(this.cmvSd);
            this.cmsInsert.Caption = "插入行";
            this.cmsInsert.Name = "cmsInsert";
            this.popupMenu3.AddItem(this.cmsInsert);
            this.cmsInsertMx.Caption = "插入明细行";
            this.cmsInsertMx.Name = "cmsInsertMx";
            this.popupMenu3.AddItem(this.cmsInsertMx);
            this.cmsSplit.Caption = "拆分";
            this.cmsSplit.Name = "cmsSplit";
            this.popupMenu3.AddItem(this.cmsSplit);
            this.mergedCell.Caption = "合区域";
            this.mergedCell.Name = "mergedCell";
            this.popupMenu3.AddItem(this.mergedCell);
            this.autoCjcx.Caption = "层级查询";
            this.autoCjcx.Name = "autoCjcx";
            this.popupMenu3.AddItem(this.autoCjcx);
            this.contextFzy.Caption = "复制值";
            this.contextFzy.Name = "contextFzy";
            this.popupMenu3.AddItem(this.contextFzy);
            this.contextLzy.Caption = "粘贴值";
            this.contextLzy.Name = "contextLzy";
            this.popupMenu3.AddItem(this.contextLzy);
            this.contextFzyValue.Caption = "复制原值";
            this.contextFzyValue.Name = "contextFzyValue";
            this.popupMenu3.AddItem(this.contextFzyValue);
            this.contextLzyValue.Caption = "粘贴原值";
            this.contextLzyValue.Name = "contextLzyValue";
            this.popupMenu3.AddItem(this.contextLzyValue);
            this.contextCopy.Caption = "复制";
            this.contextCopy.Name = "contextCopy";
            this.popupMenu4.AddItem(this.contextCopy);
            this.contextGsd.Caption = "格式刷";
            this.contextGsd.Name = "contextGsd";
            this.popupMenu4.AddItem(this.contextGsd);
            this.contextKss.Caption = "快速筛选";
            this.contextKss.Name = "contextKss";
            this.popupMenu4.AddItem(this.contextKss);
            this.contextToDB.Caption = "存入指标库";
            this.contextToDB.Name = "contextToDB";
            this.popupMenu4.AddItem(this.contextToDB);
            this.contextXchFzy.Caption = "行复制";
            this.contextXchFzy.Name = "contextXchFzy";
            this.popupMenu4.AddItem(this.contextXchFzy);
            this.contextXchLzy.Caption = "行粘贴";
            this.contextXchLzy.Name = "contextXchLzy";
            this.popupMenu4.AddItem(this.contextXchLzy);
            this.cbLocGcliByJjg.Caption = "按单价定位工程量";
            this.cbLocGcliByJjg.Name = "cbLocGcliByJjg";
            this.popupMenu4.AddItem(this.cbLocGcliByJjg);
            // FrmExcelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2200, 552);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel3);
            this.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmExcelView";
            this.Text = "清单识别";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmExcelView_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.spreadsheetControl1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.gbDatas.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.cmsUnidentified.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelTabContainer.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panelToolStrip.ResumeLayout(false);
            this.panelToolStrip.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnDetailFuncExplain;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.Button btnOpenExcelFile;
        private System.Windows.Forms.Label lblExcelFile;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
        public DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox cbAutoIdent;
        private System.Windows.Forms.GroupBox gbDatas;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox txtFaDesc;
        private System.Windows.Forms.ComboBox cbFa;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public FlowLayoutPanel flowLayoutPanel2;
        public ComboBox cmbSheetNames;
        private ListBox lbUnidentified;
        private GroupBox groupBox1;
        private Panel panel6;
        private TextBox tbUnidentifiedFilter;
        private ContextMenuStrip cmsUnidentified;
        private ToolStripMenuItem 清单项ToolStripMenuItem;
        private ToolStripMenuItem 定额项ToolStripMenuItem;
        private ToolStripMenuItem 目录ToolStripMenuItem;
        private ToolStripMenuItem 同上项ToolStripMenuItem;
        private ToolStripMenuItem 无效数据ToolStripMenuItem;
        private Panel panel7;
        private Panel panelTabContainer;
        private ToolStrip toolStrip1;
        private ToolStripButton btnAutoIdent;
        private ToolStripButton btnIdentHeader;
        private ToolStripButton btnIdentRows;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private Panel panel8;
        private Panel panel10;
        private Panel panelToolStrip;
        private Panel panel11;
        private FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox IdentHeadCheckBox;
        private System.Windows.Forms.CheckBox IdentBasisCheckBox;
        private System.Windows.Forms.CheckBox FinalMaterialPriceCheckBox;
        private System.Windows.Forms.CheckBox FinalMachinePriceCheckBox;
        private System.Windows.Forms.CheckBox IdentFirstColCheckBox;
        private System.Windows.Forms.CheckBox IdentSecondColCheckBox;
        private System.Windows.Forms.CheckBox IdentGCNameCheckBox;
        private System.Windows.Forms.CheckBox AutoIdentCheckBox;
        private System.Windows.Forms.CheckBox IsCalcBylabourPriceCheckBox;
        private System.Windows.Forms.CheckBox previewAllDE;
        private System.Windows.Forms.CheckBox previewAllTN;
        private System.Windows.Forms.CheckBox toggleSGDW;
        private System.Windows.Forms.CheckBox toggleJsyGF;
        private System.Windows.Forms.CheckBox cbIndicatorsRemate;
        private System.Windows.Forms.CheckBox cbIndicatorsRelatedShow;
        private System.Windows.Forms.CheckBox cbIdentTitleShow;
        private System.Windows.Forms.CheckBox cbIdentRowsShow;
        private System.Windows.Forms.CheckBox cbIdentSourcePrice;
        private System.Windows.Forms.CheckBox cbIdentSJ;
        private System.Windows.Forms.CheckBox cbIdentNumber;
        private System.Windows.Forms.CheckBox cbIdentCompleteItem;
        private System.Windows.Forms.CheckBox cbIdentOutlay;
        private System.Windows.Forms.RadioButton rbtnRadio1;
        private System.Windows.Forms.RadioButton rbtn定额行集合;
        private System.Windows.Forms.RadioButton rbtn清单行集合;
        private System.Windows.Forms.RadioButton rbtn工料机输入行集合;
        private System.Windows.Forms.RadioButton rbtn补充输入行集合;
        private System.Windows.Forms.RadioButton rbtn常用清单算定额;
        private System.Windows.Forms.Label IdentGCLabel;
        private System.Windows.Forms.Label IdentDxLabel;
        private System.Windows.Forms.Label Label_Alert;
        private System.Windows.Forms.Label usdLabel;
        private System.Windows.Forms.ComboBox cbBGCInfo;
        private System.Windows.Forms.ComboBox cbBDxInfo;
        private System.Windows.Forms.TextBox headRowCount;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIdents;
        private System.Windows.Forms.Panel panelTabContent;
        private DevExpress.XtraBars.PopupMenu popupMenu3;
        private DevExpress.XtraBars.BarButtonItem cmvSd;
        private DevExpress.XtraBars.BarButtonItem cmsInsert;
        private DevExpress.XtraBars.BarButtonItem cmsInsertMx;
        private DevExpress.XtraBars.BarButtonItem cmsSplit;
        private DevExpress.XtraBars.BarButtonItem mergedCell;
        private DevExpress.XtraBars.BarButtonItem autoCjcx;
        private DevExpress.XtraBars.BarButtonItem contextFzy;
        private DevExpress.XtraBars.BarButtonItem contextLzy;
        private DevExpress.XtraBars.BarButtonItem contextFzyValue;
        private DevExpress.XtraBars.BarButtonItem contextLzyValue;
        private DevExpress.XtraBars.PopupMenu popupMenu4;
        private DevExpress.XtraBars.BarButtonItem contextCopy;
        private DevExpress.XtraBars.BarButtonItem contextGsd;
        private DevExpress.XtraBars.BarButtonItem contextKss;
        private DevExpress.XtraBars.BarButtonItem contextToDB;
        private DevExpress.XtraBars.BarButtonItem contextXchFzy;
        private DevExpress.XtraBars.BarButtonItem contextXchLzy;
        private DevExpress.XtraBars.BarButtonItem cbLocGcliByJjg;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator18;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator19;
    }
}
