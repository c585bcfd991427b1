/*
 * A borderless sign-in dialog for the 业绩备案 cloud account. btnLogin_Click checks that both boxes
 * are filled. If the pair matches the locally cached credentials, the result comes from the cache;
 * otherwise a remote login is made with the web-service URL and the current sheet's project code.
 * On success it keeps the credentials and the returned code, updates or clears the password cache
 * and writes the returned settings into the parameter store. It then closes with OK and shows
 * AlertForm. Pressing Enter in the password box takes the same path, and the three mouse handlers
 * let the user drag the window by its body.
 */
using RaldaZa.Framework;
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
        /// <summary>
        /// The cursor's client position at the moment the left button went down; each later move
        /// shifts the form by the cursor's distance from this point.
        /// </summary>
        private Point mouse_offset;
        /// <summary>
        /// True from a left-button press until its release; MouseMove moves the window only while
        /// this is set.
        /// </summary>
        private bool mouseIsDown;
        /// <summary>
        /// These three are set only after a successful login: the entered name and password, and
        /// the Message of the login result.
        /// </summary>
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
            // Uses the main window's icon so the dialog shows the same one.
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
            // Trim is used only for the empty test; the untrimmed text is what gets sent and
            // cached.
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
            // A pair that matches the local cache takes the cache path. Any other pair goes to the
            // service at MainPlatForm.YJBAWSURL, along with the current sheet's project code.
            if (LocalUserCache.Instance.CheckCloudUserPwd(this.txt_userName.Text, this.txt_password.Text))
            {
                result = LocalUserCache.Instance.UploadCloudUserPwd(this.txt_userName.Text, this.txt_password.Text);
            }
            else
            {
                LoginConfig config = new LoginConfig(MainPlatForm.YJBAWSURL, RowBizHelper.GetCurSheetProjectCode());
                result = YJBALoginHelper.Login(config, this.txt_userName.Text, this.txt_password.Text);
            }
            if (result.IsSuccess)
            {
                this.uName = this.txt_userName.Text;
                this.uPwd = this.txt_password.Text;
                // The result's Message is kept as the login code.
                this.loginCode = result.Message;
                // A checked remember box caches this pair; an unchecked one removes the default
                // cached pair.
                if (this.chkCachePassword.Checked)
                {
                    LocalUserCache.Instance.CacheCloudUserPwd(this.txt_userName.Text, this.txt_password.Text);
                }
                else
                {
                    LocalUserCache.Instance.RemoveDefaultCloudUserPwd();
                }
                SystemConfig config2 = MainPlatForm.SystemConfig;
                // Parameters are stored under the database file directory; the install-project
                // codes are always written, serialised to XML.
                Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAInstallProjectCode", InstallProjectCodeMultiHelper.ToXml(result.InstallProjectCodeMulti));
                // The next three keys are written only when the result carries a value: a
                // non-empty URL, a date other than DateTime.MinValue and a count above zero.
                // Otherwise nothing is written for that key.
                if (!string.IsNullOrEmpty(result.ExternalExeUrl))
                {
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAExternalExeUrl", result.ExternalExeUrl);
                }
                if (result.ProjectLimitedDate != DateTime.MinValue)
                {
                    // ToShortDateString formats the date with the current culture's short date
                    // pattern.
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAProjectLimitedDate", result.ProjectLimitedDate.ToShortDateString());
                }
                if (result.ProjectLimitedCount > 0)
                {
                    // The count is stored as text; for example, 5 becomes "5".
                    Singleton<FrameSetParameterMgr>.GetInstance().SetParam(config2.DatabaseFileDir, "YJBAProjectLimitedCount", result.ProjectLimitedCount + "");
                }
                // The alert comes after DialogResult and Close and receives the company name, type
                // name and registration time from the result. Its ShowDialog blocks, so this
                // handler returns only after the alert is dismissed.
                this.DialogResult = DialogResult.OK;
                this.Close();
                AlertForm.Alert(this,result.CompanyName,result.ZYTypeName,result.RegTime);

            }
            else
            {
                // A failure on either path shows the same message and clears only the password
                // box.
                MessageBoxEx.Show("用户名或密码输入错误！", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.txt_password.Text = "";
                this.txt_password.Focus();
            }

        }

        private void form_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (e.Button == MouseButtons.Left)
            {
                this.mouseIsDown = true;
                this.mouse_offset = new Point(e.X, e.Y);
            }
        }

        private void form_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseIsDown)
            {
                // Example: with a press at (10,10) and the cursor now at (15,12), the form moves 5
                // right and 2 down. Because the form follows the cursor, the cursor stays on the
                // same client point.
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
            // Setting None before Close means the caller does not receive OK from this path.
            this.DialogResult = DialogResult.None;
            this.Close();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
        }

        private void txt_password_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts the login only when the password is non-blank after trimming.
            if ((e.KeyChar == '\r') && (this.txt_password.Text.Trim().Length > 0))
            {
                // The handler is called directly with null arguments, which it does not read.
                this.btnLogin_Click(null, null);
            }
        }

        /// <summary>
        /// Runs on every keystroke, so the password is filled in as soon as the text equals the
        /// cached default name.
        /// </summary>
        private void txt_userName_TextChanged(object sender, EventArgs e)
        {
            // Typing the remembered user name refills the password box from the local cache.
            if (this.txt_userName.Text != "" && this.txt_userName.Text == LocalUserCache.Instance.GetDefaultCloudUserName())
                this.txt_password.Text = LocalUserCache.Instance.GetDefaultCloudUserPwd();
        }

        /// <summary>
        /// The window's controls: company, user name and password boxes, the remember boxes, the
        /// sign-in and register buttons and the close picture; the window is dragged by its body.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picBoxClose = new PictureBox();
            this.txt_companyName = new TextBox();
            this.txt_userName = new TextBox();
            this.txt_password = new TextBox();
            this.cb_saveFool = new CheckBox();
            this.chkCachePassword = new CheckBox();
            this.btnLogin = new Button();
            this.btnRegister = new Button();
            var lblCompany = new Label { Text = "企业名称", Location = new Point(24, 48), AutoSize = true };
            var lblUser = new Label { Text = "用户名", Location = new Point(24, 82), AutoSize = true };
            var lblPassword = new Label { Text = "密码", Location = new Point(24, 116), AutoSize = true };
            this.SuspendLayout();

            this.picBoxClose.Name = "picBoxClose";
            this.picBoxClose.Location = new Point(300, 8);
            this.picBoxClose.Size = new Size(20, 20);
            this.picBoxClose.Cursor = Cursors.Hand;
            this.picBoxClose.Click += new EventHandler(this.picBoxClose_Click);
            this.txt_companyName.Name = "txt_companyName";
            this.txt_companyName.Location = new Point(96, 44);
            this.txt_companyName.Size = new Size(210, 21);
            this.txt_userName.Name = "txt_userName";
            this.txt_userName.Location = new Point(96, 78);
            this.txt_userName.Size = new Size(210, 21);
            this.txt_userName.TextChanged += new EventHandler(this.txt_userName_TextChanged);
            this.txt_password.Name = "txt_password";
            this.txt_password.Location = new Point(96, 112);
            this.txt_password.Size = new Size(210, 21);
            this.txt_password.PasswordChar = '*';
            this.txt_password.KeyPress += new KeyPressEventHandler(this.txt_password_KeyPress);
            this.cb_saveFool.Name = "cb_saveFool";
            this.cb_saveFool.Text = "自动登录";
            this.cb_saveFool.Location = new Point(96, 142);
            this.cb_saveFool.AutoSize = true;
            this.chkCachePassword.Name = "chkCachePassword";
            this.chkCachePassword.Text = "记住密码";
            this.chkCachePassword.Location = new Point(200, 142);
            this.chkCachePassword.AutoSize = true;
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Text = "登录";
            this.btnLogin.Location = new Point(96, 172);
            this.btnLogin.Size = new Size(100, 28);
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Text = "注册";
            this.btnRegister.Location = new Point(206, 172);
            this.btnRegister.Size = new Size(100, 28);
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);

            this.ClientSize = new Size(330, 216);
            this.Controls.AddRange(new Control[] { this.picBoxClose, lblCompany, this.txt_companyName, lblUser, this.txt_userName,
                lblPassword, this.txt_password, this.cb_saveFool, this.chkCachePassword, this.btnLogin, this.btnRegister });
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btnLogin;
            this.Name = "LoginForm";
            this.Text = "业绩备案登录";
            this.MouseDown += new MouseEventHandler(this.form_MouseDown);
            this.MouseMove += new MouseEventHandler(this.form_MouseMove);
            this.MouseUp += new MouseEventHandler(this.form_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
