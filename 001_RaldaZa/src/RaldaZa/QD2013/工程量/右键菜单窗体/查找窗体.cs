/*
 * Declares a Windows Forms search dialog with text boxes, combo boxes, radio buttons, an
 * XmSelectionControl and a result tree list, plus an Action<XmItem> callback for handing a chosen
 * item to a caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.UIControl;
namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class 查找窗体 : Form
    {
        /// <summary>
        /// Auto-property with its own storage, separate from the private toFind field, so a
        /// callback set here is not seen through toFind.
        /// </summary>
        public Action<XmItem> ToFind { get; set; }
        /// <summary>
        /// Static, so one reference is shared by every instance of the form.
        /// </summary>
        private static 查找窗体 _Instance;
        private XmSelector xmSelector;
        /// <summary>
        /// Static, so every instance of the form shares one workspace reference, and replacing it
        /// affects all of them.
        /// </summary>
        private static IDocumentWorkspace WorkSpace;
        private XmListType curXMType;
        private Action<XmItem> toFind;
        /// <summary>
        /// Public counter that starts at 0 for each new form.
        /// </summary>
        public int m_MouseClicks = 0;
        private IContainer components;
        private Panel panel1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button button1;
        private GroupBox groupBox2;
        private Button button2;
        private cxTreeList tlResult;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private XmSelectionControl xmSelectionControl1;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private ComboBox comboBox5;
    }
}
