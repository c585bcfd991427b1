/*
 * A small dialog that shows an upper and a lower batch bound in two text boxes and hands them back
 * through PczUp and PczDown. The caller reads those fields after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 定义表格输出批次表格的对话窗体
    /// </summary>
    public partial class SetJzpcForm : Form
    {
        /// <summary>
        /// 批次上线
        /// </summary>
        public double PczUp;

        /// <summary>
        /// 批次下线
        /// </summary>
        public double PczDown;

        /// <summary>
        /// 设置批次
        /// </summary>
        /// <param name="pczup"></param>
        /// <param name="pczdown"></param>
        public SetJzpcForm(double pczup, double pczdown)
        {
            InitializeComponent();

            pcup.Text = pczup.ToString();
            PczUp = pczup;

            pcdown.Text = pczdown.ToString();
            PczDown = pczdown;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double value;
            // Text that fails to parse keeps the value given to the constructor. For example,
            // typing "abc" in the upper box still returns the original PczUp, and the dialog
            // closes with OK either way.
            if (double.TryParse(pcup.Text, out value))
            {
                PczUp = value;
            }
            if (double.TryParse(pcdown.Text, out value))
            {
                PczDown = value;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAutoCheck_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
