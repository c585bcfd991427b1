using System.Windows.Forms;



namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class SetFontForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
