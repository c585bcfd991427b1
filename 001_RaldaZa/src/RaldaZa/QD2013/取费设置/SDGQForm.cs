/*
 * A small dialog that edits one name. On load it shows the trimmed sdgq value unless that value is
 * "0". OK closes with DialogResult.OK only when the text box holds more than whitespace.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.取费设置
{
    public partial class SDGQForm : Form
    {
        // Fields
        private string sdgq;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtName;
        private Button btnOk;
        private Button btnCancel;

        public SDGQForm()
        {
            this.InitializeComponent();
        }

        private void SDGQForm_Load(object sender, EventArgs e)
        {
            // The value "0" leaves the text box empty.
            if (this.sdgq != "0")
            {
                this.txtName.Text = this.sdgq.Trim();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only entry shows a prompt and keeps the form open.
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                XtraMessageBox.Show("请输入手动工程名", "提示");
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
    }
}
