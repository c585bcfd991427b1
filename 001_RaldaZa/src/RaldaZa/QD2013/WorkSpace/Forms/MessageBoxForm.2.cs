/*
 * Message form with two labels, a link label, a picture and two buttons on a panel, plus a fixed
 * URL.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Common.Enum;
using RaldaZa.QD2013.Common.Utility;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class MessageBoxForm : Form
    {
        /// <summary>
        /// Read-only: it can be set only in a constructor or an initializer, and it stays null if
        /// neither sets it.
        /// </summary>
        private readonly string _zxURL;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Button button1;
        private Label label1;
        private PictureBox pictureBox1;
        private LinkLabel linkLabel1;
        private Label label2;
        private Button button2;
    }
}
