/*
 * Feedback form with a multi-purpose text box, a button and a picture box.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 问题反馈
    /// </summary>
    public class FeedBackForm : Form
    {
        /// <summary>
        /// Designer container; disposing the form disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Button button1;
        private PictureBox pictureBox1;
    }
}
