/*
 * Fields of a small naming dialog: one text box, OK and cancel buttons, and a public FxgcName
 * string.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public partial class AddFXGCName : Form
    {
        public string FxgcName;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox txtName;
        private Button btnOk;
        private Button btnCancel;
    }
}
