/*
 * A small modal dialog that asks which of name (名称), specification (规格) and unit (单位) to reset.
 * Callers preset or read the three choices through the bool properties. OK closes with
 * DialogResult.OK only when at least one box is ticked. Cancel is the CancelButton, so it or Esc
 * closes the dialog with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
    public class ResetMcGgDwFrm : Form
    {
        public ResetMcGgDwFrm()
        {
            InitializeComponent();
            // btnOk has no DialogResult of its own, so this handler decides the result. Enter
            // reaches it too, because btnOk is the AcceptButton.
            this.btnOk.Click +=new EventHandler(btnOk_Click);
        }

        public bool IsMcChecked
        {
            get { return this.cbxMc.Checked; }
            set { this.cbxMc.Checked = value; }
        }

        public bool IsGgChecked
        {
            get { return this.cbxGg.Checked; }
            set { this.cbxGg.Checked = value; }
        }

        public bool IsDwChecked
        {
            get { return this.cbxDw.Checked; }
            set { this.cbxDw.Checked = value; }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            if (this.cbxMc.Checked == false && this.cbxGg.Checked == false && this.cbxDw.Checked == false)
            {
                MessageBox.Show("请至少选择一项");
                // Resetting to None keeps the modal dialog open after the message, so the user can
                // tick a box.
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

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
            this.cbxMc = new System.Windows.Forms.CheckBox();
            this.cbxDw = new System.Windows.Forms.CheckBox();
            this.cbxGg = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxMc
            // 
            this.cbxMc.AutoSize = true;
            this.cbxMc.Location = new System.Drawing.Point(24, 20);
            this.cbxMc.Name = "cbxMc";
            this.cbxMc.Size = new System.Drawing.Size(48, 16);
            this.cbxMc.TabIndex = 0;
            this.cbxMc.Text = "名称";
            this.cbxMc.UseVisualStyleBackColor = true;
            // 
            // cbxGg
            // 
            this.cbxGg.AutoSize = true;
            this.cbxGg.Location = new System.Drawing.Point(96, 20);
            this.cbxGg.Name = "cbxGg";
            this.cbxGg.Size = new System.Drawing.Size(48, 16);
            this.cbxGg.TabIndex = 1;
            this.cbxGg.Text = "规格";
            this.cbxGg.UseVisualStyleBackColor = true;
            // 
            // cbxDw
            // 
            this.cbxDw.AutoSize = true;
            this.cbxDw.Location = new System.Drawing.Point(168, 20);
            this.cbxDw.Name = "cbxDw";
            this.cbxDw.Size = new System.Drawing.Size(48, 16);
            this.cbxDw.TabIndex = 2;
            this.cbxDw.Text = "单位";
            this.cbxDw.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(60, 56);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ResetMcGgDwFrm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 96);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbxDw);
            this.Controls.Add(this.cbxGg);
            this.Controls.Add(this.cbxMc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetMcGgDwFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "重新设置名称规格单位";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox cbxMc;
        private System.Windows.Forms.CheckBox cbxDw;
        private System.Windows.Forms.CheckBox cbxGg;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
