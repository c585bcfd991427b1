/*
 * Shows a modal dialog that either sets a new password or changes an existing one, and hands the
 * accepted new password back to the caller. The static entry point builds the form, calls Init to
 * choose the mode and store the old-password check, then shows it. The OK handler runs
 * CheckPwdError and then either closes with OK, keeps the dialog open for another try, or cancels.
 * Enter in each text box moves to the next box, and in the last box it runs the same OK logic.
 * _errorCount persists across OK presses and limits how many times a failed attempt can be
 * retried.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase {
    public partial class ChangeOrNewPasswordForm : Form {
        /// <summary>
        /// Receives the typed original password; returning false makes CheckPwdError report a
        /// mismatch. It is only called when the form is not in new-password mode.
        /// </summary>
        Func<String, Boolean> _checkFunc;
        /// <summary>
        /// Counts Retry answers after failed checks; once it reaches 2 the dialog cancels instead
        /// of staying open.
        /// </summary>
        Int32 _errorCount;
        bool _isNew;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtPasswordOrg;
        private Label lblPasswordOrg;
        private TextBox txtPassword;
        private Label label2;
        private TextBox txtPasswordAgain;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// 显示修改密码码消息窗口
        /// </summary>
        /// <param name="isNew">是否设置新密码</param>
        /// <param name="newPwd">新密码</param>
        /// <param name="checkFunc">原密码检查方法</param>
        /// <returns>无异常反馈TRUE，有异常或取消反馈FALSE</returns>
        public static bool ChangeOrNewPassword(bool isNew, ref String newPwd, Func<String, Boolean> checkFunc) {
            // newPwd is written only when the dialog ends with OK, so on cancel the caller's value
            // is left untouched. The using block disposes the form only after its text has been
            // read.
            using (ChangeOrNewPasswordForm f = new ChangeOrNewPasswordForm()) {
                f.Init(checkFunc, isNew);
                if (f.ShowDialog() == DialogResult.OK) {
                    newPwd = f.txtPassword.Text;
                    return true;
                } else {
                    return false;
                }
            }
        }

        public ChangeOrNewPasswordForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 表单初始化
        /// </summary>
        /// <param name="checkFunc"></param>
        /// <param name="isNew"></param>
        internal void Init(Func<String, Boolean> checkFunc, bool isNew) {
            _checkFunc = checkFunc;
            // In new mode the original-password label and box are hidden, and CheckPwdError skips
            // both original-password checks.
            lblPasswordOrg.Visible = txtPasswordOrg.Visible = !isNew;
            _isNew = isNew;
        }

        /// <summary>
        /// 密码检查
        /// </summary>
        /// <returns></returns>
        private String CheckPwdError() {
            // Returns the message of the first failing rule, or null when all pass. The rules run
            // in this order: original password present, original accepted by _checkFunc, new
            // password present, at least 3 characters, and both new entries equal. Whitespace-only
            // input counts as empty, so "   " fails the presence check before the length check.
            var pwdOrg = txtPasswordOrg.Text;
            var pwdNew = txtPassword.Text;
            var pwdNewAgain = txtPasswordAgain.Text;
            if (!_isNew) {
                if (string.IsNullOrWhiteSpace(pwdOrg)) {
                    return "原登录密码不能为空";
                }
                if (!_checkFunc(pwdOrg)) {
                    return "原登录密码不匹配";
                }
            }
            if (string.IsNullOrWhiteSpace(pwdNew)) {
                return "新登录密码不能为空";
            }
            // A 2-character password such as "ab" is rejected here, while "abc" passes.
            if (pwdNew.Length < 3) {
                return "新登录密码比较单一简单";
            }
            if (pwdNew != pwdNewAgain) {
                return "两次输入的密码不一致";
            }
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            var password = CheckPwdError();
            if (password != null) {
                MessageBox.Show(password, "修改登录密码", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult result = MessageBox.Show("是否重新修改？", "修改登录密码", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Retry) {
                    // Worked case: on the first failure, Retry sets the count to 1 and the dialog
                    // stays open. On the second failure, Retry sets it to 2 and the dialog
                    // cancels. Choosing Cancel at the prompt closes at once, whatever the count.
                    _errorCount++;
                }
                if (result == DialogResult.Cancel || _errorCount >= 2) {
                    DialogResult = DialogResult.Cancel;
                } else {
                    // None keeps the modal dialog open, because only a non-None DialogResult
                    // closes it.
                    DialogResult = DialogResult.None;
                }
            } else {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        private void ChangeOrNewPasswordForm_Shown(object sender, EventArgs e) {
            txtPasswordOrg.Focus();
        }

        private void txtPasswordOrg_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                SelectNextControl(txtPasswordOrg, true, true, true, true);
                // Focus is set explicitly after SelectNextControl so the caret lands in the new
                // password box regardless of tab order.
                txtPassword.Focus();
                e.Handled = true;
            }
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                SelectNextControl(txtPassword, true, true, true, true);
                txtPasswordAgain.Focus();
                e.Handled = true;
            }
        }

        private void txtPasswordAgain_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                // Enter in the confirmation box calls the OK handler directly, so keyboard
                // submission goes through the same validation and retry limit.
                btnOK_Click(btnOK, EventArgs.Empty);
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
