using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.基础单价 {
    public partial class TestSelectorForm1 : Form {
        /// <summary>
        /// Only managed components are disposed here, and only when called from Dispose rather than
        /// the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xmSelectionControl1 = new XmSelectionControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xmSelectionControl1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 400);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "单位工程";
            // 
            // xmSelectionControl1
            // 
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmSelectionControl1.Location = new System.Drawing.Point(3, 17);
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(494, 380);
            this.xmSelectionControl1.TabIndex = 1;
            // 
            // TestSelectorForm1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.groupBox1);
            this.Name = "TestSelectorForm1";
            this.Text = "测试单位窗体";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Public so test code can set paths and selection mode on the selector directly.
        /// </summary>
        public XmSelectionControl xmSelectionControl1;
        #endregion

        /// <summary>
        /// 本窗体所选工程的文件路径
        /// </summary>
        public string XmPath { get; set; }
    }
}
