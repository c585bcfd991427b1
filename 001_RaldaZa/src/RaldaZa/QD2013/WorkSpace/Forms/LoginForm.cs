/*
 * Login window with user name and password boxes, remember and auto-login options, and close,
 * register, change-password and get-password controls; it keeps the entered credentials, a token
 * flag, and a mouse offset with a pressed flag.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class LoginForm : Form
    {
        /// <summary>
        /// Readonly, so it is set only at construction.
        /// </summary>
        private readonly UcSysAPI _api;
        private UserLogin _ub;
        private bool _bHasToken;
        private string _userName;
        private string _password;
        private Point _mouseOffset;
        private bool _isMouseDown;
        private IContainer components;
        private PictureBox pictureBox1;
        private TextBox txt_username;
        private TextBox txt_password;
        private Button btn_close;
        private LinkLabel lnk_changepwd;
        private LinkLabel lnk_getpwd;
        private CheckBox chk_remember;
        private CheckBox chk_autologin;
        private Button btn_register;

        private string TokenID { get; set; }
    }
}
