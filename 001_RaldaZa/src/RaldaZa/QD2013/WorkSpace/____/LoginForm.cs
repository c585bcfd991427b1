using RaldaZa.Framework.Core.YJBA;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// 业绩备案登录窗口
    /// </summary>
    public partial class LoginForm : Form
    {
        private string companyLoginUrl1;
        private Point mouse_offset;
        private bool mouseIsDown;
        private string uName;
        private string uPwd;
        private string loginCode;
        private System.ComponentModel.IContainer components;
        private PictureBox picBoxClose;
        private TextBox txt_userName;
        private TextBox txt_password;
        private Button btnLogin;
        private CheckBox cb_saveFool;
        private CheckBox chkCachePassword;
        private Button btnRegister;
        private TextBox txt_companyName;

        /// <summary>
        /// 企业云端登录账号
        /// </summary>
        public YJBACompanyLogin companyLogin;

        /// <summary>
        /// 业绩备案登录窗口
        /// </summary>
        public LoginForm()
        {
            this.InitializeComponent();
            Icon icon = MainPlatForm.Form_main_sys.Icon;
            this.Icon = icon;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// 登录按钮
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            YJBAResult result;
            // Only the user name and password are required here; the company name box is not
            // checked or sent.
            if (this.txt_userName.Text.Trim() == "")
            {
                MessageBoxEx.Show("用户名不能为空！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.txt_userName.Focus();
                return;
            }
            if (this.txt_password.Text.Trim() == "")
            {
                MessageBoxEx.Show("密码不能为空！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.txt_password.Focus();
                return;
            }
            // A locally cached credential pair skips the online service; otherwise the login goes
            // to the configured YJBA URL with the current sheet's project code.
            if (LocalUserCache.Instance.CheckCloudUserPwd(this.txt_userName.Text, this.txt_password.Text))
            {
                result = LocalUserCache.Instance.UploadCloudUserPwd(this.txt_userName.Text, this.txt_password.Text);
            }
            else
            {
                LoginConfig config = new LoginConfig(MainPlatForm.Form_main_sys.YJBAWSURL, RowBizHelper.GetCurSheetProjectCode());
                result = YJBALoginHelper.Login(config, this.txt_userName.Text, this.txt_password.Text);
            }
            if (result.IsSuccess)
            {
                this.uName = this.txt_userName.Text;
                this.uPwd = this.txt_password.Text;
                // On success the result message is kept as the login code for later calls.
                this.loginCode = result.Message;
                // Unchecking the cache box removes any previously cached default credentials, so
                // the choice replaces the stored state each time.
                if (this.chkCachePassword.Checked)
                {
                    LocalUserCache.Instance.CacheCloudUserPwd(this.txt_userName.Text, this.txt_password.Text);
                }
                else
                {
                    LocalUserCache.Instance.RemoveDefaultCloudUserPwd();
                }
                SystemConfig config2 = MainPlatForm.SystemConfig;
                // The install project codes are always written; the three settings below are
                // written only when the service returned a value, so stale values stay in place
                // otherwise.
                Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAInstallProjectCode", InstallProjectCodeMultiHelper.ToXml(result.InstallProjectCodeMulti));
                if (!string.IsNullOrEmpty(result.ExternalExeUrl))
                {
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAExternalExeUrl", result.ExternalExeUrl);
                }
                // DateTime.MinValue means no limit date was returned.
                if (result.ProjectLimitedDate != DateTime.MinValue)
                {
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAProjectLimitedDate", result.ProjectLimitedDate.ToShortDateString());
                }
                // Zero or a negative count means no limit count was returned.
                if (result.ProjectLimitedCount > 0)
                {
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAProjectLimitedCount", result.ProjectLimitedCount + "");
                }
                // DialogResult is set before Close so the caller sees OK; the alert is then shown
                // modally with this form as its owner.
                this.DialogResult = DialogResult.OK;
                this.Close();
                AlertForm.Alert(this,result.CompanyName,result.ZYTypeName,result.RegTime);

            }
            else
            {
                // Both failure paths land here, so a cache or service failure shows the same
                // wrong-credentials message.
                MessageBoxEx.Show("用户名或密码输入错误！", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.txt_password.Text = "";
                this.txt_password.Focus();
            }

        }

        private void form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.mouseIsDown = true;
                // The offset is relative to the form, so the move handler shifts the form by how
                // far the cursor moved since the press.
                this.mouse_offset = new Point(e.X, e.Y);
            }
        }

        private void form_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseIsDown)
            {
                int num = e.X - this.mouse_offset.X;
                int num2 = e.Y - this.mouse_offset.Y;
                base.Left = base.Left + num;
                base.Top = base.Top + num2;
            }
        }

        private void form_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.mouseIsDown = false;
            }
        }

        private void picBoxClose_Click(object sender, EventArgs e)
        {
            // Closing by the picture box gives DialogResult.None, which callers must treat as not
            // logged in.
            this.DialogResult = DialogResult.None;
            this.Close();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
        }

        private void txt_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter submits only when the password is non-blank after trimming; the click handler
            // is called with null arguments.
            if ((e.KeyChar == '\r') && (this.txt_password.Text.Trim().Length > 0))
            {
                this.btnLogin_Click(null, null);
            }
        }

        private void txt_userName_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the user name refills the password box from the local cache.
            this.txt_password.Text = LocalUserCache.Instance.GetDefaultCloudUserName();
        }
    }
}
