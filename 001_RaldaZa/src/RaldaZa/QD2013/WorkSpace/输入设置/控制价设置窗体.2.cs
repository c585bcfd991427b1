/*
 * Fields of a settings form: a group box, two text boxes, a check box, four labels and a
 * DevExpress ColorEdit for picking a colour.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    public class 控制价设置窗体 : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private TextBox textBox1;
        private TextBox textBox2;
        private CheckBox checkBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ColorEdit colorEdit1;
    }
}
