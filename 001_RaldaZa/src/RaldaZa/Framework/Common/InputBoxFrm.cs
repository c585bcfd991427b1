/*
 * Shows a modal, single-line text prompt. Each static ShowInputBox call builds a new form and
 * copies the title, the prompt, the starting text and an optional validator into it, then blocks
 * on ShowDialog. OK runs the validator against the current text and closes only when it passes.
 * Cancel or Esc closes with Cancel. One overload writes the accepted text back through a ref
 * parameter and returns a bool; the other returns the text directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// InputBox窗体
    /// </summary>
    public class InputBoxFrm : System.Windows.Forms.Form
    {
        #region  Windows 窗体设计器生成的代码 

        /// <summary>
        /// Validator supplied by the caller. Null accepts any text, and a false result keeps the
        /// dialog open.
        /// </summary>
        private Func<string, bool> _checkValueFunc;
        public InputBoxFrm()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_checkValueFunc != null)
            {
                if (_checkValueFunc(txtValue.Text) == false)
                {
                    // btnOK has no DialogResult of its own, so returning here leaves the dialog
                    // open for the user to correct the entry.
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        
        /// <summary>
        /// 带引用传参的InputBox
        /// </summary>
        public static bool ShowInputBox( string title, string prompt, ref string value, Func<string, bool> checkFunc = null)
        {
            InputBoxFrm frm = new InputBoxFrm();
            frm.Text = title;
            frm.lblPrompt.Text = prompt;
            frm.txtValue.Text = value;
            frm._checkValueFunc = checkFunc;
     
            if (frm.ShowDialog() == DialogResult.OK)
            {
                value = frm.txtValue.Text;
                return true;
            }

            // On Cancel the ref value stays as the caller passed it.
            return false;
        }
        /// <summary>
        /// 赋值InputBox
        /// </summary>
        public static string ShowInputBox( string title, string prompt, string value = "", Func<string, bool> checkFunc = null )
        {
            InputBoxFrm frm = new InputBoxFrm();
            frm.Text = title;
            frm.lblPrompt.Text = prompt;
            frm.txtValue.Text = value;
            frm._checkValueFunc = checkFunc;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                value = frm.txtValue.Text;
                return value;
            }

            // Cancel yields an empty string, which looks the same as an accepted empty entry. The
            // ref overload tells the two apart.
            return String.Empty;
        }
        //Form 重写 Dispose，以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;

        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器来修改它。
        //不要使用代码编辑器修改它。
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtValue;
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // btnOK
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(182, 91);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(298, 91);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // txtValue
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(8, 50);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(472, 21);
            this.txtValue.TabIndex = 2;
            // lblPrompt
            this.lblPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrompt.Font = new System.Drawing.Font("宋体", 9F);
            this.lblPrompt.Location = new System.Drawing.Point(8, 16);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(472, 30);
            this.lblPrompt.TabIndex = 6;
            // InputBoxFrm
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(488, 129);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "InputBoxFrm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
