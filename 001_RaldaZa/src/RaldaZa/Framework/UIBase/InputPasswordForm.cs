/*
 * Asks for the current password in a modal dialog and reports whether _checkFunc accepted it.
 * InputPassword creates the form, stores the check through Init, and returns true only when the
 * dialog ends with OK. The OK button and the Enter key share one path, which allows a limited
 * number of retries after a wrong password.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase {
    public partial class InputPasswordForm : Form {
        /// <summary>
        /// Counts how many times Retry was chosen after a wrong password; reaching 2 cancels the
        /// dialog, so the user gets at most two attempts.
        /// </summary>
        int _errorCount;
        Func<String, Boolean> _checkFunc;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtPassword;
        private Label lblPassword;

        /// <summary>
        /// 显示密码输入信息窗口
        /// </summary>
        /// <param name="checkFunc">密码检查方法</param>
        /// <returns>无异常反馈TRUE，有异常或取消反馈FALSE</returns>
        public static Boolean InputPassword(Func<String, Boolean> checkFunc) {
            using (var frm = new InputPasswordForm()) {
                frm.Init(checkFunc);
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        public InputPasswordForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 表单初始化
        /// </summary>
        /// <param name="checkFunc"></param>
        internal void Init(Func<String, Boolean> checkFunc) {
            _checkFunc = checkFunc;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            if (_checkFunc(txtPassword.Text)) {
                DialogResult = DialogResult.OK;
            } else {
                MessageBox.Show("登录密码不正确");
                DialogResult result = MessageBox.Show("是否重新输入？", "输入登录密码", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);
                // Worked case: on a wrong password with Retry, the first time the count becomes 1
                // and the dialog stays open with None. The second time it becomes 2 and the dialog
                // closes with Cancel.
                if (result == DialogResult.Retry) {
                    _errorCount++;
                }
                if (result == DialogResult.Cancel || _errorCount >= 2) {
                    DialogResult = DialogResult.Cancel;
                } else {
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                // Passing null arguments works because btnOK_Click reads neither sender nor e.
                btnOK_Click(null, null);
                e.Handled = true;
            }
        }

        private void InputPasswordForm_Shown(object sender, EventArgs e) {
            txtPassword.Focus();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
