/*
 * WinForms dialog whose public fields let a caller set a CustomCLB, a CustomCLZC, a parent id and
 * a MaterialNavigationManager before it is shown. The private fields are its controls: eight
 * labels, five text boxes, two combo boxes and two buttons.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using RaldaZa.QD2013.Data.Core.Material.Model;
    using RaldaZa.QD2013.DataProcess;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class AddCustomMaterialFrm : Form
    {
        public CustomCLB customCl;
        /// <summary>
        /// An int with no initializer, so it reads 0 until a caller assigns it.
        /// </summary>
        public int parentId;
        public CustomCLZC customClZc;
        public MaterialNavigationManager operate;
        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label2;
        private TextBox textBox3;
        private Label label3;
        private TextBox textBox4;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox textBox5;
        private ComboBox comboBox1;
        private Button button1;
        private Button button2;
        private ComboBox comboBox2;
        private Label label8;
    }
}
