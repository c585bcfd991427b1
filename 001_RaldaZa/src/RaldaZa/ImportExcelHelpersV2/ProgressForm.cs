/*
 * ProgressForm is a WinForms Form with a label, a public ProgressBar and a public OnDoWork Action
 * field. It has two ResetProgress overloads: an internal one with no arguments and a public one
 * taking a maximum.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.ImportExcelHelpersV2
{
    public class ProgressForm : Form
    {
        /// <summary>
        /// OnDoWork is a public field, so any caller may assign or replace it; the empty
        /// constructor leaves it null.
        /// </summary>
        public Action OnDoWork;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// progressBar1 is public, so code outside the form can change its value and range
        /// directly.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressBar1;

        public ProgressForm()
        {
        }

        internal void ResetProgress()
        {
        }

        public void ResetProgress(int maximum)
        {
        }

        public void ReportProgress(int pProgressPercentage, string pState)
        {
        }

        private void ProgressForm_Shown(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
