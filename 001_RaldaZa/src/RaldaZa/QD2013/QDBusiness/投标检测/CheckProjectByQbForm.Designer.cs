namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    partial class CheckProjectByQbForm
    {
        /// <summary>
        /// 检测结果: one line per difference the check found.
        /// </summary>
        private System.Windows.Forms.ListBox Word_chart;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblKzjValue = new System.Windows.Forms.Label();
            this.txtKzjValue = new System.Windows.Forms.TextBox();
            this.btnOpenKzjXML = new System.Windows.Forms.Button();
            this.lblZzjValue = new System.Windows.Forms.Label();
            this.txtZzjValue = new System.Windows.Forms.TextBox();
            this.lblMbjValue = new System.Windows.Forms.Label();
            this.txtMbjValue = new System.Windows.Forms.TextBox();
            this.lblKValue = new System.Windows.Forms.Label();
            this.txtKValue = new System.Windows.Forms.TextBox();
            this.btnAssessSetting = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.grpParamSet = new System.Windows.Forms.GroupBox();
            this.grpContent = new System.Windows.Forms.GroupBox();
            this.Word_chart = new System.Windows.Forms.ListBox();
            this.ofdKzjXml = new System.Windows.Forms.OpenFileDialog();
            this.panel_Wait = new System.Windows.Forms.Panel();
            this.label_Wait = new System.Windows.Forms.Label();
            this.timerOnNavigate = new System.Windows.Forms.Timer(this.components);
            this.timerCalcProject = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_EvaluationsSetting = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.不可竞争费评审方式ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.费率Evaluation = new System.Windows.Forms.ToolStripMenuItem();
            this.金额Evaluation = new System.Windows.Forms.ToolStripMenuItem();
            this.设置控制价主要项目主要材料ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.主要项目主要材料幅度设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清单核对忽略换行符ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.忽略Evaluation = new System.Windows.Forms.ToolStripMenuItem();
            this.不忽略Evaluation = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblKzjValue, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtKzjValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOpenKzjXML, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblZzjValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtZzjValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAssessSetting, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMbjValue, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMbjValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblKValue, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtKValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCheck, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            // 
            // lblKzjValue
            // 
            this.lblKzjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKzjValue.Name = "lblKzjValue";
            this.lblKzjValue.Text = "源造价文件";
            this.lblKzjValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKzjValue
            // 
            this.txtKzjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKzjValue.Name = "txtKzjValue";
            this.txtKzjValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKzjValue_KeyDown);
            this.txtKzjValue.MouseLeave += new System.EventHandler(this.txtKzjValue_MouseLeave);
            // 
            // btnOpenKzjXML
            // 
            this.btnOpenKzjXML.Name = "btnOpenKzjXML";
            this.btnOpenKzjXML.Size = new System.Drawing.Size(90, 25);
            this.btnOpenKzjXML.Text = "打开";
            this.btnOpenKzjXML.Click += new System.EventHandler(this.btnOpenKzjXML_Click);
            // 
            // lblZzjValue
            // 
            this.lblZzjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblZzjValue.Name = "lblZzjValue";
            this.lblZzjValue.Text = "控制价(元)";
            this.lblZzjValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtZzjValue
            // 
            this.txtZzjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtZzjValue.Name = "txtZzjValue";
            // 
            // lblMbjValue
            // 
            this.lblMbjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMbjValue.Name = "lblMbjValue";
            this.lblMbjValue.Text = "编制价(元)";
            this.lblMbjValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMbjValue
            // 
            this.txtMbjValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMbjValue.Name = "txtMbjValue";
            this.txtMbjValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMbjValue_KeyDown);
            this.txtMbjValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMbjValue_KeyPress);
            this.txtMbjValue.MouseLeave += new System.EventHandler(this.txtMbjValue_MouseLeave);
            // 
            // lblKValue
            // 
            this.lblKValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKValue.Name = "lblKValue";
            this.lblKValue.Text = "K值";
            this.lblKValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKValue
            // 
            this.txtKValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKValue.Name = "txtKValue";
            this.txtKValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKValue_KeyDown);
            this.txtKValue.MouseLeave += new System.EventHandler(this.txtKValue_MouseLeave);
            // 
            // btnAssessSetting
            // 
            this.btnAssessSetting.Name = "btnAssessSetting";
            this.btnAssessSetting.Size = new System.Drawing.Size(90, 25);
            this.btnAssessSetting.Text = "评审设置";
            this.btnAssessSetting.Click += new System.EventHandler(this.btnAssessSetting_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(90, 25);
            this.btnCheck.Text = "开始检测";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // grpParamSet
            // 
            this.grpParamSet.Controls.Add(this.tableLayoutPanel1);
            this.grpParamSet.Controls.Add(this.pictureBox1);
            this.grpParamSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpParamSet.Height = 150;
            this.grpParamSet.Name = "grpParamSet";
            this.grpParamSet.Text = "参数设置";
            // 
            // Word_chart
            // 
            this.Word_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Word_chart.IntegralHeight = false;
            this.Word_chart.Name = "Word_chart";
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.Word_chart);
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpContent.Name = "grpContent";
            this.grpContent.Text = "检测结果";
            // 
            // ofdKzjXml
            // 
            this.ofdKzjXml.Filter = "电子标书文件(*.xml)|*.xml|所有文件(*.*)|*.*";
            this.ofdKzjXml.Title = "选择源造价文件";
            // 
            // label_Wait
            // 
            this.label_Wait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Wait.Name = "label_Wait";
            this.label_Wait.Text = "正在检测，请稍候……";
            this.label_Wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_Wait
            // 
            this.panel_Wait.Controls.Add(this.label_Wait);
            this.panel_Wait.Name = "panel_Wait";
            this.panel_Wait.Size = new System.Drawing.Size(260, 60);
            this.panel_Wait.Visible = false;
            // 
            // timerOnNavigate
            // 
            this.timerOnNavigate.Interval = 300;
            this.timerOnNavigate.Tick += new System.EventHandler(this.timerOnNavigate_Tick);
            // 
            // timerCalcProject
            // 
            this.timerCalcProject.Interval = 100;
            this.timerCalcProject.Tick += new System.EventHandler(this.timerCalcProject_Tick);
            // 
            // contextMenuStrip_EvaluationsSetting
            // 
            this.contextMenuStrip_EvaluationsSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.不可竞争费评审方式ToolStripMenuItem,
            this.设置控制价主要项目主要材料ToolStripMenuItem,
            this.主要项目主要材料幅度设置ToolStripMenuItem,
            this.清单核对忽略换行符ToolStripMenuItem});
            this.contextMenuStrip_EvaluationsSetting.Name = "contextMenuStrip_EvaluationsSetting";
            this.不可竞争费评审方式ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.费率Evaluation,
            this.金额Evaluation});
            this.不可竞争费评审方式ToolStripMenuItem.Name = "不可竞争费评审方式ToolStripMenuItem";
            this.不可竞争费评审方式ToolStripMenuItem.Text = "不可竞争费评审方式";
            this.费率Evaluation.Checked = true;
            this.费率Evaluation.Name = "费率Evaluation";
            this.费率Evaluation.Text = "费率评审";
            this.费率Evaluation.Click += new System.EventHandler(this.费率Evaluation_Click);
            this.金额Evaluation.Name = "金额Evaluation";
            this.金额Evaluation.Text = "金额评审";
            this.金额Evaluation.Click += new System.EventHandler(this.金额Evaluation_Click);
            this.设置控制价主要项目主要材料ToolStripMenuItem.Name = "设置控制价主要项目主要材料ToolStripMenuItem";
            this.设置控制价主要项目主要材料ToolStripMenuItem.Text = "设置控制价主要项目主要材料";
            this.设置控制价主要项目主要材料ToolStripMenuItem.Click += new System.EventHandler(this.设置控制价主要项目主要材料ToolStripMenuItem_Click);
            this.主要项目主要材料幅度设置ToolStripMenuItem.Name = "主要项目主要材料幅度设置ToolStripMenuItem";
            this.主要项目主要材料幅度设置ToolStripMenuItem.Text = "主要项目主要材料幅度设置";
            this.主要项目主要材料幅度设置ToolStripMenuItem.Click += new System.EventHandler(this.主要项目主要材料幅度设置ToolStripMenuItem_Click);
            this.清单核对忽略换行符ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.忽略Evaluation,
            this.不忽略Evaluation});
            this.清单核对忽略换行符ToolStripMenuItem.Name = "清单核对忽略换行符ToolStripMenuItem";
            this.清单核对忽略换行符ToolStripMenuItem.Text = "清单核对忽略换行符";
            this.忽略Evaluation.Name = "忽略Evaluation";
            this.忽略Evaluation.Text = "忽略";
            this.忽略Evaluation.Click += new System.EventHandler(this.忽略Evaluation_Click);
            this.不忽略Evaluation.Checked = true;
            this.不忽略Evaluation.Name = "不忽略Evaluation";
            this.不忽略Evaluation.Text = "不忽略";
            this.不忽略Evaluation.Click += new System.EventHandler(this.不忽略Evaluation_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // CheckProjectByQbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.panel_Wait);
            this.Controls.Add(this.grpContent);
            this.Controls.Add(this.grpParamSet);
            this.Controls.Add(this.miniToolStrip);
            this.Name = "CheckProjectByQbForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "投标检测";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckProjectByQbForm_FormClosing);
            this.Shown += new System.EventHandler(this.CheckProjectByQbForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
