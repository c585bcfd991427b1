/*
 * A fixed-size dialog that has only a 关闭 button. The button and Esc both close it with
 * DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 计价方案设置: the window the project list's 计价方案设置 button opens; closed with 关闭.
    /// </summary>
    public class frmMainQDTB : Form
    {
        private Button btnClose;

        public frmMainQDTB()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnClose = new Button();
            this.SuspendLayout();
            this.btnClose.Text = "关闭";
            this.btnClose.Name = "btnClose";
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(300, 230);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(390, 270);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.Name = "frmMainQDTB";
            this.Text = "计价方案设置";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
