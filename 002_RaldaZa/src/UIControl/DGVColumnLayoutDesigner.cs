/*
 * Windows Forms designer window for DataGridView column layouts. It keeps an XmlDocument and a
 * settable PathName. It declares its controls: a column tree view with an image list, a panel of
 * buttons, and a properties group with text, numeric, check and combo inputs.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// DataGridView布局设计器
    /// </summary>
    public class DGVColumnLayoutDesigner : Form
    {
        internal static DGVColumnLayoutDesigner _instance = null;
        /// <summary>
        /// Created with the form as an empty document with no root element.
        /// </summary>
        private XmlDocument xdoc = new XmlDocument();
        /// <summary>
        /// Auto-property with a public getter and setter; assigning it runs no validation or side
        /// effect.
        /// </summary>
        public string PathName
        {
            get;
            set;
        }

        private IContainer components;
        private GroupBox groupBoxColumns;
        private TreeView treeViewColumns;
        private Panel panelButtons;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private GroupBox groupBoxProperties;
        private TextBox textBox1;
        private Label label1;
        private CheckBox checkBox1;
        private Label label2;
        private NumericUpDown numericUpDown1;
        private ComboBox comboBox1;
        private NumericUpDown numericUpDown2;
        private TextBox textBox2;
        private TextBox textBox3;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Button button7;
        private Button button8;
        private Button button9;
        private ImageList imageList1;
    }
  }
