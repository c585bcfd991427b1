/*
 * Shows a dialog for choosing the units whose markers are cleared, with a read-only progress box
 * on top and a unit selector with OK and Cancel below. The Workspace property passes straight to
 * the selector, and Load calls the selector's Init. Each button sets DialogResult and closes the
 * form.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using System;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.右键菜单窗体 {
    public partial class 清空标识窗体 : Form {
        /// <summary>
        /// Designer-generated fields for the marker-clearing dialog.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Runs the marker clearing when clicked.
        /// </summary>
        private Button btnClean;
        private Button button1;
        /// <summary>
        /// Read-only text box that shows search progress while markers are cleared.
        /// </summary>
        private TextBox tbProgress;
        private Label label8;
        private Panel panel2;
        private Panel panel3;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxQdqx = new System.Windows.Forms.GroupBox();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.button1 = new System.Windows.Forms.Button();
            this.btnClean = new System.Windows.Forms.Button();
            this.tbProgress = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBoxQdqx.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.tbProgress);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(484, 72);
            this.panel2.TabIndex = 15;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBoxQdqx);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.btnClean);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 72);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(484, 463);
            this.panel3.TabIndex = 16;
            // 
            // groupBoxQdqx
            // 
            this.groupBoxQdqx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxQdqx.Controls.Add(this.xmSelectionControl1);
            this.groupBoxQdqx.ForeColor = System.Drawing.Color.Black;
            this.groupBoxQdqx.Location = new System.Drawing.Point(0, 2);
            this.groupBoxQdqx.Name = "groupBoxQdqx";
            this.groupBoxQdqx.Size = new System.Drawing.Size(480, 457);
            this.groupBoxQdqx.TabIndex = 16;
            this.groupBoxQdqx.TabStop = false;
            this.groupBoxQdqx.Text = "单位工程选项";
            // 
            // xmSelectionControl1
            // 
            this.xmSelectionControl1.AutoSize = true;
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmSelectionControl1.Location = new System.Drawing.Point(3, 17);
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(474, 437);
            this.xmSelectionControl1.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(337, 431);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 24);
            this.button1.TabIndex = 11;
            this.button1.Text = "取消(&E)";
            this.button1.Click += new System.EventHandler(this.标识8);
            // 
            // btnClean
            // 
            this.btnClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClean.Location = new System.Drawing.Point(256, 431);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(80, 24);
            this.btnClean.TabIndex = 10;
            this.btnClean.Text = "确定(&O)";
            this.btnClean.Click += new System.EventHandler(this.标识7);
            // 
            // tbProgress
            // 
            this.tbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProgress.Location = new System.Drawing.Point(8, 16);
            this.tbProgress.Multiline = true;
            this.tbProgress.Name = "tbProgress";
            this.tbProgress.ReadOnly = true;
            this.tbProgress.Size = new System.Drawing.Size(418, 48);
            this.tbProgress.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "查找进度：";
            // 
            // 清空标识窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(484, 535);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = RaldaZa.Framework.Static_G1.GetAppIcon();
            this.Name = "清空标识窗体";
            this.Text = "导入清空标识";
            this.Load += new System.EventHandler(this.ConvertSelectionTypeForm_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBoxQdqx.ResumeLayout(false);
            this.groupBoxQdqx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private GroupBox groupBoxQdqx;
        private XmSelectionControl xmSelectionControl1;

        public 清空标识窗体() {
            // This must run before Workspace is used, since that property reads
            // xmSelectionControl1, which is created here.
            InitializeComponent();
        }

        /// <summary>
        /// The workspace whose units the scope lists.
        /// </summary>
        public IDocumentWorkspace Workspace {
            get { return xmSelectionControl1.Workspace; }
            set { xmSelectionControl1.Workspace = value; }
        }

        private void ConvertSelectionTypeForm_Load(object sender, EventArgs e) {
            xmSelectionControl1.Init();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void 标识8(object sender, EventArgs e) {
            // On a modal form, setting DialogResult already hides it; Close also ends a form that
            // was shown modelessly.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 确定: the chosen scope is the answer.
        /// </summary>
        private void 标识7(object sender, EventArgs e) {
            // This handler only sets OK and closes the form; nothing is cleared here.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
