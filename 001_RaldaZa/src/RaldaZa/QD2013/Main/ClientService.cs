using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The outcome of a sign-in.
    /// </summary>
    public class LoginResult
    {
        public bool IsSucceed { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Signs the user in and out through the lock's user sign-in: with the licence code
    /// (ConfigClient.Properties["licenseCode"]) or with a name and password asked for in the sign-in
    /// dialog. A signed-in user is written to the session (用户名, 工号) and to ClientData.
    /// </summary>
    public class ClientService
    {
        public const string LicenseCodeKey = "licenseCode";

        public static readonly ClientService Instance = new ClientService();

        /// <summary>
        /// Signs in with the licence code, without asking.
        /// </summary>
        public LoginResult ProcessLogin()
        {
            string code;
            ClientData.ConfigClient.Properties.TryGetValue(LicenseCodeKey, out code);
            if (string.IsNullOrWhiteSpace(code))
            {
                return new LoginResult { IsSucceed = false, Message = "没有授权码" };
            }
            if (!JjLock.UserLoginByCode(code))
            {
                return new LoginResult { IsSucceed = false, Message = "授权码登录失败" };
            }
            this.SetUser(code);
            return new LoginResult { IsSucceed = true };
        }

        /// <summary>
        /// Asks for a name and password until the lock accepts them or the user cancels; on cancel
        /// the session keeps no user name.
        /// </summary>
        public void Login()
        {
            string userName;
            string password;
            while (this.AskUser(out userName, out password))
            {
                if (JjLock.UserLogin(userName, password))
                {
                    this.SetUser(userName);
                    return;
                }
                MessageBox.Show("用户名或密码错误，登录失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void Logout()
        {
            JjLock.UserLoginOut();
            Session.dataProvider.Properties[SessionData.用户名] = null;
            Session.dataProvider.Properties[SessionData.工号] = null;
            ClientData.UserId = null;
            ClientData.GongHao = null;
        }

        private void SetUser(string userName)
        {
            Session.dataProvider.Properties[SessionData.用户名] = userName;
            Session.dataProvider.Properties[SessionData.工号] = userName;
            ClientData.UserId = userName;
            ClientData.GongHao = userName;
        }

        private bool AskUser(out string userName, out string password)
        {
            using (Form form = new Form())
            {
                form.Text = "登录";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(300, 130);
                TextBox txtUser = new TextBox { Location = new Point(90, 15), Width = 190 };
                TextBox txtPassword = new TextBox { Location = new Point(90, 50), Width = 190, UseSystemPasswordChar = true };
                Button btnOk = new Button { Text = "登录", DialogResult = DialogResult.OK, Location = new Point(110, 90) };
                Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(205, 90) };
                form.Controls.Add(new Label { Text = "用户名:", Location = new Point(15, 18), AutoSize = true });
                form.Controls.Add(new Label { Text = "密码:", Location = new Point(15, 53), AutoSize = true });
                form.Controls.Add(txtUser);
                form.Controls.Add(txtPassword);
                form.Controls.Add(btnOk);
                form.Controls.Add(btnCancel);
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                bool ok = form.ShowDialog() == DialogResult.OK;
                userName = txtUser.Text.Trim();
                password = txtPassword.Text;
                return ok;
            }
        }
    }
}
