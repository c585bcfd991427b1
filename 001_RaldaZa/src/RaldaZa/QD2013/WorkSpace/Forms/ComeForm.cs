/*
 * Small form with a button, a label and a picture, all built by InitializeComponent in the
 * constructor.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ComeForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Label label1;
        private PictureBox pictureBox1;

        public ComeForm()
        {
            InitializeComponent();
        }


    }
}
