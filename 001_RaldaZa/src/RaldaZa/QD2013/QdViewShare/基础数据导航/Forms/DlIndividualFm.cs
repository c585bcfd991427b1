/*
 * A small modal dialog. The browse button fills the text box from a folder picker, and OK trims
 * that text into DlFile and then closes.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Asks for the user's own material library: DlFile is the path typed or chosen, or null when
    /// the dialog is cancelled or left empty.
    /// </summary>
    public class DlIndividualFm : Form
    {
        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnOk;
        private Button btnCancel;

        public DlIndividualFm()
        {
            InitializeComponent();
        }

        public string DlFile { get; private set; }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Cancelling the picker leaves whatever text was typed unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFile.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both ends are trimmed, so "  lib  " gives "lib" and "   " counts as empty. Cancel
            // skips this handler, so DlFile is never set then.
            this.DlFile = this.txtFile.Text.Trim() == "" ? null : this.txtFile.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtFile.Name = "txtFile";
            this.txtFile.Location = new System.Drawing.Point(12, 14);
            this.txtFile.Size = new System.Drawing.Size(280, 23);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new System.Drawing.Point(300, 13);
            this.btnBrowse.Size = new System.Drawing.Size(40, 25);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Location = new System.Drawing.Point(170, 50);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 50);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(352, 88);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DlIndividualFm";
            this.Text = "个人装材库";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
