using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class 输入工程密码窗体 : Form
    {
        /// <summary>
        /// Project encryption info used by this window.
        /// </summary>
        private RcCryptInfo m_CryptInfo;
        private IContainer components;
        private Label label1;
        private TextBox tbxPassword;
        private Button btnOk;
        private Button btnCancel;

        #region 窗体调用
        /// <summary>
        /// Each call returns a new window; no instance is shared.
        /// </summary>
        internal static 输入工程密码窗体 GetInstance()
        {
            return new 输入工程密码窗体();
        }
        #endregion
     

        #region 窗体代码
        private void 输入工程密码窗体_Load(object sender, EventArgs e)
        {
           
        }
        #endregion
    }
}
