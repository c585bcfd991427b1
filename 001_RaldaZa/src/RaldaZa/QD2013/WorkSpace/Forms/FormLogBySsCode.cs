/*
 * Shows a small modal window that asks for a code. Login returns true only when the dialog ends
 * with DialogResult OK.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// "登录使用系统资料内容"窗口
    /// </summary>
    public partial class FormLogBySsCode : Form
    {
        public FormLogBySsCode()
        {
            InitializeComponent();
        }

        public static bool Login()
        {
            FormLogBySsCode fmlbsc = new FormLogBySsCode();
            return fmlbsc.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// The click reads the system data and shows a non-modal notice with a two-second TimeOut.
        /// It then ends the dialog with Cancel, so Login returns false after this button.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            IUserData idata;
            string code = txtCode.Text.Trim();
            //读取系统资料库信息
            idata = QinDingFileSystem.GetXtzl();
            Feng.Windows.Utils.CloseMsgBox msgbox = new Feng.Windows.Utils.CloseMsgBox();
            msgbox.TimeOut = TimeSpan.FromSeconds(2);
            msgbox.Text = "发现构件挂接六处BUG，请及时反馈样例科技技术支持，qq10000001 电话13800000000 ，让我们共同让构件挂接变得更加强大，谢谢您的支持。";
            msgbox.Shown += delegate { };
            msgbox.DialogResult = System.Windows.Forms.DialogResult.OK;
            msgbox.Show();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private Label lblCode;
        private TextBox txtCode;
        private Button btnLogin;

        /// <summary>
        /// Makes the window's controls: the code prompt and box and the login button.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCode = new Label();
            this.txtCode = new TextBox();
            this.btnLogin = new Button();
            this.SuspendLayout();
            this.lblCode.Location = new System.Drawing.Point(12, 16);
            this.lblCode.Size = new System.Drawing.Size(80, 20);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "登录码：";
            this.txtCode.Location = new System.Drawing.Point(96, 13);
            this.txtCode.Size = new System.Drawing.Size(200, 21);
            this.txtCode.Name = "txtCode";
            this.btnLogin.Location = new System.Drawing.Point(216, 48);
            this.btnLogin.Size = new System.Drawing.Size(80, 26);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.ClientSize = new System.Drawing.Size(312, 86);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnLogin);
            this.AcceptButton = this.btnLogin;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FormLogBySsCode";
            this.Text = "登录使用系统资料内容";
            this.ResumeLayout(false);
        }
    }
}
