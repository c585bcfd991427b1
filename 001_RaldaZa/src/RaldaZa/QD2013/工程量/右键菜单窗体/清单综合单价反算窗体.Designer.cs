namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    partial class 清单综合单价反算窗体
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.nudKzjdjRate = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbQtclf = new System.Windows.Forms.CheckBox();
            this.ckbFbfx = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelectAllItems = new System.Windows.Forms.ToolStripButton();
            this.btnUnselectAllItems = new System.Windows.Forms.ToolStripButton();
            this.btnReverseSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.txtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.lstQds = new System.Windows.Forms.ListView();
            this.colCheck = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colBH = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colMC = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckbSB = new System.Windows.Forms.CheckBox();
            this.ckbJX = new System.Windows.Forms.CheckBox();
            this.ckbZC = new System.Windows.Forms.CheckBox();
            this.ckbCL = new System.Windows.Forms.CheckBox();
            this.ckbRG = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ckbSkip = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbSkipRange = new System.Windows.Forms.TextBox();
            this.ckbDjcs = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbtProject = new System.Windows.Forms.RadioButton();
            this.rbtCurDx = new System.Windows.Forms.RadioButton();
            this.rbtCurDw = new System.Windows.Forms.RadioButton();
            this.rbtCurFx = new System.Windows.Forms.RadioButton();
            this.rbtCurQdItem = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudKzjdjRate)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(8, 212);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 30);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(8, 166);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 30);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确 定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 100);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "清单综合单价调整比例";
            // 
            // nudKzjdjRate
            // 
            this.nudKzjdjRate.CausesValidation = false;
            this.nudKzjdjRate.DecimalPlaces = 3;
            this.nudKzjdjRate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.nudKzjdjRate.Location = new System.Drawing.Point(10, 115);
            this.nudKzjdjRate.Margin = new System.Windows.Forms.Padding(4);
            this.nudKzjdjRate.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudKzjdjRate.Name = "nudKzjdjRate";
            this.nudKzjdjRate.Size = new System.Drawing.Size(104, 21);
            this.nudKzjdjRate.TabIndex = 6;
            this.nudKzjdjRate.ValueChanged += new System.EventHandler(this.nudKzjdjRate_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.nudKzjdjRate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ckbQtclf);
            this.groupBox1.Controls.Add(this.ckbFbfx);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 392);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(666, 252);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // ckbQtclf
            // 
            this.ckbQtclf.AutoSize = true;
            this.ckbQtclf.Checked = true;
            this.ckbQtclf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbQtclf.Location = new System.Drawing.Point(10, 65);
            this.ckbQtclf.Name = "ckbQtclf";
            this.ckbQtclf.Size = new System.Drawing.Size(150, 16);
            this.ckbQtclf.TabIndex = 11;
            this.ckbQtclf.Text = "其他材料费并入综合单价";
            this.ckbQtclf.UseVisualStyleBackColor = true;
            this.ckbQtclf.CheckedChanged += new System.EventHandler(this.ckbQtclf_CheckedChanged);
            // 
            // ckbFbfx
            // 
            this.ckbFbfx.AutoSize = true;
            this.ckbFbfx.Checked = true;
            this.ckbFbfx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbFbfx.Location = new System.Drawing.Point(10, 24);
            this.ckbFbfx.Name = "ckbFbfx";
            this.ckbFbfx.Size = new System.Drawing.Size(132, 16);
            this.ckbFbfx.TabIndex = 16;
            this.ckbFbfx.Text = "启用分部分项单价行";
            this.ckbFbfx.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(666, 392);
            this.splitContainer1.SplitterDistance = 430;
            this.splitContainer1.TabIndex = 17;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.lstQds);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 392);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectAllItems,
            this.btnUnselectAllItems,
            this.btnReverseSelect,
            this.toolStripLabel1,
            this.txtFilter});
            this.toolStrip1.Location = new System.Drawing.Point(0, 366);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(430, 26);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSelectAllItems
            // 
            this.btnSelectAllItems.AutoSize = false;
            this.btnSelectAllItems.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSelectAllItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectAllItems.Name = "btnSelectAllItems";
            this.btnSelectAllItems.Size = new System.Drawing.Size(50, 23);
            this.btnSelectAllItems.Text = "全选";
            this.btnSelectAllItems.Click += new System.EventHandler(this.btnSelectAllItems_Click);
            // 
            // btnUnselectAllItems
            // 
            this.btnUnselectAllItems.AutoSize = false;
            this.btnUnselectAllItems.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUnselectAllItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnselectAllItems.Name = "btnUnselectAllItems";
            this.btnUnselectAllItems.Size = new System.Drawing.Size(50, 23);
            this.btnUnselectAllItems.Text = "全清";
            this.btnUnselectAllItems.Click += new System.EventHandler(this.btnUnselectAllItems_Click);
            // 
            // btnReverseSelect
            // 
            this.btnReverseSelect.AutoSize = false;
            this.btnReverseSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnReverseSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReverseSelect.Name = "btnReverseSelect";
            this.btnReverseSelect.Size = new System.Drawing.Size(58, 23);
            this.btnReverseSelect.Text = "反选";
            this.btnReverseSelect.Click += new System.EventHandler(this.btnReverseSelect_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(56, 23);
            this.toolStripLabel1.Text = "名称过滤:";
            // 
            // txtFilter
            // 
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(140, 26);
            this.txtFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilter_KeyPress);
            // 
            // lstQds
            // 
            this.lstQds.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCheck,
            this.colBH,
            this.colMC});
            this.lstQds.CheckBoxes = true;
            this.lstQds.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstQds.FullRowSelect = true;
            this.lstQds.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem5});
            this.lstQds.Location = new System.Drawing.Point(0, 0);
            this.lstQds.Name = "lstQds";
            this.lstQds.Size = new System.Drawing.Size(430, 357);
            this.lstQds.TabIndex = 0;
            this.lstQds.UseCompatibleStateImageBehavior = false;
            this.lstQds.View = System.Windows.Forms.View.Details;
            // 
            // colCheck
            // 
            this.colCheck.Text = "";
            // 
            // colBH
            // 
            this.colBH.Text = "编号";
            this.colBH.Width = 100;
            // 
            // colMC
            // 
            this.colMC.Text = "名称";
            this.colMC.Width = 200;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(232, 392);
            this.panel2.TabIndex = 2;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ckbSB);
            this.groupBox4.Controls.Add(this.ckbJX);
            this.groupBox4.Controls.Add(this.ckbZC);
            this.groupBox4.Controls.Add(this.ckbCL);
            this.groupBox4.Controls.Add(this.ckbRG);
            this.groupBox4.Location = new System.Drawing.Point(8, 232);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(223, 64);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "调整范围";
            // 
            // ckbSB
            // 
            this.ckbSB.AutoSize = true;
            this.ckbSB.Location = new System.Drawing.Point(161, 24);
            this.ckbSB.Name = "ckbSB";
            this.ckbSB.Size = new System.Drawing.Size(48, 16);
            this.ckbSB.TabIndex = 17;
            this.ckbSB.Text = "设备";
            this.ckbSB.UseVisualStyleBackColor = true;
            this.ckbSB.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // ckbJX
            // 
            this.ckbJX.AutoSize = true;
            this.ckbJX.Location = new System.Drawing.Point(113, 24);
            this.ckbJX.Name = "ckbJX";
            this.ckbJX.Size = new System.Drawing.Size(48, 16);
            this.ckbJX.TabIndex = 16;
            this.ckbJX.Text = "机械";
            this.ckbJX.UseVisualStyleBackColor = true;
            this.ckbJX.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // ckbZC
            // 
            this.ckbZC.AutoSize = true;
            this.ckbZC.Location = new System.Drawing.Point(65, 24);
            this.ckbZC.Name = "ckbZC";
            this.ckbZC.Size = new System.Drawing.Size(48, 16);
            this.ckbZC.TabIndex = 15;
            this.ckbZC.Text = "主材";
            this.ckbZC.UseVisualStyleBackColor = true;
            this.ckbZC.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // ckbCL
            // 
            this.ckbCL.AutoSize = true;
            this.ckbCL.Location = new System.Drawing.Point(17, 24);
            this.ckbCL.Name = "ckbCL";
            this.ckbCL.Size = new System.Drawing.Size(48, 16);
            this.ckbCL.TabIndex = 14;
            this.ckbCL.Text = "材料";
            this.ckbCL.UseVisualStyleBackColor = true;
            this.ckbCL.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // ckbRG
            // 
            this.ckbRG.AutoSize = true;
            this.ckbRG.Location = new System.Drawing.Point(17, 45);
            this.ckbRG.Name = "ckbRG";
            this.ckbRG.Size = new System.Drawing.Size(48, 16);
            this.ckbRG.TabIndex = 13;
            this.ckbRG.Text = "人工";
            this.ckbRG.UseVisualStyleBackColor = true;
            this.ckbRG.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ckbSkip);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.tbSkipRange);
            this.groupBox3.Controls.Add(this.ckbDjcs);
            this.groupBox3.Location = new System.Drawing.Point(8, 107);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(223, 84);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            // 
            // ckbSkip
            // 
            this.ckbSkip.AutoSize = true;
            this.ckbSkip.Location = new System.Drawing.Point(17, 17);
            this.ckbSkip.Name = "ckbSkip";
            this.ckbSkip.Size = new System.Drawing.Size(72, 16);
            this.ckbSkip.TabIndex = 12;
            this.ckbSkip.Text = "跳过序号";
            this.ckbSkip.UseVisualStyleBackColor = true;
            this.ckbSkip.CheckedChanged += new System.EventHandler(this.ckbSkip_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(34, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0, 12);
            this.label6.TabIndex = 10;
            // 
            // tbSkipRange
            // 
            this.tbSkipRange.Location = new System.Drawing.Point(36, 36);
            this.tbSkipRange.Name = "tbSkipRange";
            this.tbSkipRange.ReadOnly = true;
            this.tbSkipRange.Size = new System.Drawing.Size(177, 21);
            this.tbSkipRange.TabIndex = 11;
            this.tbSkipRange.TextChanged += new System.EventHandler(this.tbSkipRange_TextChanged);
            // 
            // ckbDjcs
            // 
            this.ckbDjcs.AutoSize = true;
            this.ckbDjcs.Location = new System.Drawing.Point(17, 60);
            this.ckbDjcs.Name = "ckbDjcs";
            this.ckbDjcs.Size = new System.Drawing.Size(96, 16);
            this.ckbDjcs.TabIndex = 9;
            this.ckbDjcs.Text = "单价措施费率";
            this.ckbDjcs.UseVisualStyleBackColor = true;
            this.ckbDjcs.CheckedChanged += new System.EventHandler(this.ckbRange_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.rbtProject);
            this.groupBox2.Controls.Add(this.rbtCurDx);
            this.groupBox2.Controls.Add(this.rbtCurDw);
            this.groupBox2.Controls.Add(this.rbtCurFx);
            this.groupBox2.Controls.Add(this.rbtCurQdItem);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(223, 89);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "调整范围";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 10;
            // 
            // rbtProject
            // 
            this.rbtProject.AutoSize = true;
            this.rbtProject.Checked = true;
            this.rbtProject.Location = new System.Drawing.Point(17, 62);
            this.rbtProject.Name = "rbtProject";
            this.rbtProject.Size = new System.Drawing.Size(59, 16);
            this.rbtProject.TabIndex = 7;
            this.rbtProject.TabStop = true;
            this.rbtProject.Text = "整个项";
            this.rbtProject.UseVisualStyleBackColor = true;
            // 
            // rbtCurDx
            // 
            this.rbtCurDx.AutoSize = true;
            this.rbtCurDx.Location = new System.Drawing.Point(112, 17);
            this.rbtCurDx.Name = "rbtCurDx";
            this.rbtCurDx.Size = new System.Drawing.Size(59, 16);
            this.rbtCurDx.TabIndex = 0;
            this.rbtCurDx.Text = "当前单项";
            this.rbtCurDx.UseVisualStyleBackColor = true;
            // 
            // rbtCurDw
            // 
            this.rbtCurDw.AutoSize = true;
            this.rbtCurDw.Location = new System.Drawing.Point(17, 39);
            this.rbtCurDw.Name = "rbtCurDw";
            this.rbtCurDw.Size = new System.Drawing.Size(71, 16);
            this.rbtCurDw.TabIndex = 6;
            this.rbtCurDw.Text = "当前单位工程";
            this.rbtCurDw.UseVisualStyleBackColor = true;
            // 
            // rbtCurFx
            // 
            this.rbtCurFx.AutoSize = true;
            this.rbtCurFx.Location = new System.Drawing.Point(17, 17);
            this.rbtCurFx.Name = "rbtCurFx";
            this.rbtCurFx.Size = new System.Drawing.Size(47, 16);
            this.rbtCurFx.TabIndex = 4;
            this.rbtCurFx.Text = "当前行";
            this.rbtCurFx.UseVisualStyleBackColor = true;
            // 
            // rbtCurQdItem
            // 
            this.rbtCurQdItem.AutoSize = true;
            this.rbtCurQdItem.Location = new System.Drawing.Point(112, 39);
            this.rbtCurQdItem.Name = "rbtCurQdItem";
            this.rbtCurQdItem.Size = new System.Drawing.Size(95, 16);
            this.rbtCurQdItem.TabIndex = 3;
            this.rbtCurQdItem.Text = "当前清单综合单";
            this.rbtCurQdItem.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ckbFbfx);
            this.groupBox5.Location = new System.Drawing.Point(8, 300);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(223, 60);
            this.groupBox5.TabIndex = 20;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "选项";
            // 
            // 清单综合单价反算窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 644);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "清单综合单价反算窗体";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "综合单价系数调整";
            ((System.ComponentModel.ISupportInitialize)(this.nudKzjdjRate)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudKzjdjRate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbtProject;
        private System.Windows.Forms.RadioButton rbtCurDx;
        private System.Windows.Forms.RadioButton rbtCurDw;
        private System.Windows.Forms.RadioButton rbtCurFx;
        private System.Windows.Forms.RadioButton rbtCurQdItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSelectAllItems;
        private System.Windows.Forms.ToolStripButton btnUnselectAllItems;
        private System.Windows.Forms.ToolStripButton btnReverseSelect;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox txtFilter;
        private System.Windows.Forms.ListView lstQds;
        private System.Windows.Forms.ColumnHeader colCheck;
        private System.Windows.Forms.ColumnHeader colBH;
        private System.Windows.Forms.ColumnHeader colMC;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox ckbDjcs;
        private System.Windows.Forms.CheckBox ckbFbfx;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox ckbSB;
        private System.Windows.Forms.CheckBox ckbQtclf;
        private System.Windows.Forms.CheckBox ckbJX;
        private System.Windows.Forms.CheckBox ckbZC;
        private System.Windows.Forms.CheckBox ckbCL;
        private System.Windows.Forms.CheckBox ckbRG;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox ckbSkip;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbSkipRange;
    }
}
