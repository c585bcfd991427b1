/*
 * Asks the user for a project's password in a small modal dialog and checks it against an
 * RcCryptInfo. CheckPwd moves itself onto the main window's thread, builds the dialog through
 * GetInstance, stores the crypt info, and returns whether the dialog ended with OK. The OK button
 * sets that result only when RcCryptInfo.CheckPwd accepts the typed text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class 输入工程密码窗体 : Form
    {
        /// <summary>
        /// Set by CheckPwd before the dialog is shown. The as cast leaves it null for any other
        /// IRcCryptInfo type, and a null value refuses every password.
        /// </summary>
        private RcCryptInfo m_CryptInfo;
        private IContainer components;
        private Label label1;
        private TextBox tbxPassword;
        private Button btnOk;
        private Button btnCancel;

        #region 窗体调用
        internal static 输入工程密码窗体 GetInstance()
        {
            return new 输入工程密码窗体();
        }

        /// <summary>
        /// Asks the password of a project kept with one (QObject.CheckOpenPwdHandler), on the main window's thread:
        /// true when the one typed is the project's; a wrong one is told and refused, as is a cancel.
        /// </summary>
        public static bool CheckPwd(IRcCryptInfo cryptInfo)
        {
            Form owner = Global.AppWorkspace;
            // When called from another thread, the method re-enters itself through Invoke and
            // returns the result from the UI thread. With no main window, the dialog is shown
            // without an owner on the calling thread.
            if (owner != null && owner.InvokeRequired)
                return (bool)owner.Invoke(new Func<IRcCryptInfo, bool>(CheckPwd), cryptInfo);
            using (输入工程密码窗体 form = GetInstance())
            {
                form.m_CryptInfo = cryptInfo as RcCryptInfo;
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
        #endregion

        public 输入工程密码窗体()
        {
            this.components = new Container();
            this.label1 = new Label { Name = "label1", Text = "请输入工程密码：", Left = 12, Top = 15, AutoSize = true };
            this.tbxPassword = new TextBox { Name = "tbxPassword", PasswordChar = '*', Left = 12, Top = 38, Width = 260 };
            this.btnOk = new Button { Name = "btnOk", Text = "确定", Left = 116, Top = 72, Width = 75 };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 197, Top = 72, Width = 75, DialogResult = DialogResult.Cancel };
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.Controls.AddRange(new Control[] { this.label1, this.tbxPassword, this.btnOk, this.btnCancel });
            // Enter triggers OK, and Escape or the cancel button closes the dialog with Cancel,
            // which CheckPwd reports as false.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 108);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "输入工程密码";
            this.Load += new EventHandler(this.输入工程密码窗体_Load);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region 窗体代码
        private void 输入工程密码窗体_Load(object sender, EventArgs e)
        {
            this.tbxPassword.Text = "";
        }

        /// <summary>
        /// The project's password closes the window with OK; any other is told and refused.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.m_CryptInfo != null && this.m_CryptInfo.CheckPwd(this.tbxPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(this, Lang._("C_WRONGPWD_OR_PROTECTED"), Lang._("C_TIP"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Abort closes the modal dialog, so a wrong password ends it at once and CheckPwd
            // returns false instead of asking again.
            this.DialogResult = DialogResult.Abort;
        }
        #endregion
    }
}
