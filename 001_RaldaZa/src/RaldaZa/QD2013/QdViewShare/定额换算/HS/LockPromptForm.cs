/*
 * Shows a borderless prompt with one image button, which sets DialogResult to OK so that a modal
 * caller can read it. As built, the label has empty text and the checkbox is hidden, so the button
 * is the only visible control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QdViewShare;


namespace RaldaZa.QD2013.QdViewShare.定额换算.HS
{
    /// <summary>
    /// Borderless prompt whose single button is both AcceptButton and CancelButton. Enter and Esc
    /// both click it.
    /// </summary>
    public class LockPromptForm : System.Windows.Forms.Form
    {
        RaldaZa.QD2013.Model.Document showdoc;
        /// <summary>
        /// This is never assigned in this class, so Dispose finds it null and only the base
        /// disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cb_IsPrompt;
        private System.Windows.Forms.Button btn_OK;

        public LockPromptForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores whatever value it is given without any check, so null is accepted.
        /// </summary>
        public RaldaZa.QD2013.Model.Document Document
        {
            get { return showdoc; }
            set
            {
                showdoc = value;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Because Esc also clicks this button, the dialog returns OK however the user
            // dismisses it.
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cb_IsPrompt = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cb_IsPrompt
            // 
            this.cb_IsPrompt.AutoSize = true;
            this.cb_IsPrompt.BackColor = System.Drawing.Color.Transparent;
            this.cb_IsPrompt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_IsPrompt.FlatAppearance.BorderSize = 0;
            this.cb_IsPrompt.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.cb_IsPrompt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cb_IsPrompt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cb_IsPrompt.Location = new System.Drawing.Point(42, 69);
            this.cb_IsPrompt.Name = "cb_IsPrompt";
            this.cb_IsPrompt.Size = new System.Drawing.Size(135, 19);
            this.cb_IsPrompt.TabIndex = 3;
            this.cb_IsPrompt.Text = "下次不再提示";
            this.cb_IsPrompt.UseVisualStyleBackColor = false;
            this.cb_IsPrompt.Visible = false;
            // 
            // btn_OK
            // 
            this.btn_OK.AllowDrop = true;
            this.btn_OK.BackColor = System.Drawing.Color.Transparent;
            this.btn_OK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_OK.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_OK.FlatAppearance.BorderSize = 0;
            this.btn_OK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_OK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OK.Image = global::RaldaZa.QD2013.QdViewShare.Properties.Resources.wgOh;
            this.btn_OK.Location = new System.Drawing.Point(50, 90);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(252, 46);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // LockPromptForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_OK;
            this.ClientSize = new System.Drawing.Size(349, 164);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.cb_IsPrompt);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockPromptForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "FloatPanel";
            this.Text = "账号使用超过150天锁定请先投标";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
