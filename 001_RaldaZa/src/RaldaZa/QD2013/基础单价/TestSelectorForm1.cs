/*
 * A test form whose only content is an XmSelectionControl filling a group box captioned 项目选择,
 * which in turn fills the 400 by 300 client area.
 */
using System.Windows.Forms;
using RaldaZa.Framework.UI;
using RaldaZa.Framework.实现.Command;

namespace RaldaZa.QD2013.基础单价
{
    public class TestSelectorForm1 : Form
    {
        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBox1;

        public TestSelectorForm1()
        {
            InitializeComponent();
        }

        public XmSelectionControl xmSelectionControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are nested and sized, and resumed once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.groupBox1.Size = new System.Drawing.Size(400, 300);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "项目选择";
            // 
            // xmSelectionControl1
            // 
            this.xmSelectionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmSelectionControl1.Location = new System.Drawing.Point(3, 17);
            this.xmSelectionControl1.Name = "xmSelectionControl1";
            this.xmSelectionControl1.Size = new System.Drawing.Size(394, 280);
            this.xmSelectionControl1.TabIndex = 0;
            // 
            // TestSelectorForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.groupBox1);
            this.Name = "TestSelectorForm1";
            this.Text = "TestSelectorForm1";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
