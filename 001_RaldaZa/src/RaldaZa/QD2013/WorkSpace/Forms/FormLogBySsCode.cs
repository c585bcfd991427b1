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
            // Returns true only when the dialog closes with OK.
            return fmlbsc.ShowDialog() == DialogResult.OK;
        }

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
            // This button always closes with Cancel, so Login() returns false when the dialog is
            // closed through it.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
