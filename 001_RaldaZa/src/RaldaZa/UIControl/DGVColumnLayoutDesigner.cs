/*
 * A Windows Forms dialog whose fields hold its controls: a tree view, buttons for confirming and
 * reordering, and editors for a column's name, header text, data property name, width, display
 * index, visibility and read-only flag. The layout text is passed in and out through the XmlLayout
 * property. A separate XmlDocument field holds a default document.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 列布局设计器
    /// </summary>
    public class DGVColumnLayoutDesigner : Form
    {
        private GroupBox groupBox1;
        private TreeView treeView1;
        private Panel panel1;
        private Button btnOK;
        private Button button3;
        private Button button1;
        private Button btnDefault;
        private Button btnUp;
        private Button btnDown;
        private GroupBox groupBox2;
        private TextBox txtName;
        private Label label1;
        private CheckBox chkReadOnly;
        private Label label2;
        private NumericUpDown nudWidth;
        private ComboBox cboVisible;
        private NumericUpDown nudDisplayIndex;
        private TextBox txtHeaderText;
        private TextBox txtDataPropertyName;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label7;
        private Button btnL2R;
        private Button btnR2L;
        private Button btnMoveLeft;
        private ImageList imageList1;
        private XmlDocument defaultDoc;
        private IContainer components;

        public string XmlLayout { get; set; }
    }
}
