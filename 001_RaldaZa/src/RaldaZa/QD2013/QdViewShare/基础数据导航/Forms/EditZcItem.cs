/*
 * A confirm dialog with no inputs. Both buttons close it through their DialogResult, so no click
 * handler is needed.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// The dialog the assembly material window opens after it has handed a picked material on:
    /// the user closes it with 确定 or 取消.
    /// </summary>
    public class EditZcItem : Form
    {
        private Button btnOk;
        private Button btnCancel;

        public EditZcItem()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(60, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(150, 20);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 70);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditZcItem";
            this.Text = "编辑装材";
            this.ResumeLayout(false);
        }
    }
}
