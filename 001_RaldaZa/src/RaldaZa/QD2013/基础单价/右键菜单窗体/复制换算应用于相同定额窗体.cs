/*
 * Declares a Windows Forms dialog that holds the current item, a selector and the document
 * workspace. It lays out an ObjectListView with five columns, a DataGridView with a check box
 * column and a text column, and a tool strip with three buttons and two separators. It also has
 * panels, group boxes, two check boxes, two radio buttons and two buttons. The public WorkSpace
 * property is an auto-property.
 */
using BrightIdeasSoftware;
using RaldaZa.QD2013.Model;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
	/// <summary>
	/// 将复制的换算应用于相同定额的窗体
	/// </summary>
    public class 复制换算应用于相同定额窗体 : System.Windows.Forms.Form
    {
		/// <summary>
		/// 当前套定额子目
		/// </summary>
		private RaldaZa.QD2013.Model.XmItem currentItem;

        private XmSelector xmSelector;

        /// <summary>
        /// WorkSpace below keeps its own backing storage, so assigning one does not change the
        /// other.
        /// </summary>
        private IDocumentWorkspace documentWorkspace;

        private IContainer components;

        private XmSelectionControl xmSelectionControl;

        private GroupBox groupBox1;

        private Panel panel1;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private Label label1;

        private Panel panel2;

        private ToolStrip toolStrip1;

        private ToolStripButton toolStripButton1;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton toolStripButton2;

        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// The ObjectListView comes from the BrightIdeasSoftware library; its five OLVColumn fields
        /// are declared in two groups, olvColumn1 to olvColumn3 here and olvColumn4 and olvColumn5
        /// further down.
        /// </summary>
        private ObjectListView objectListView1;

        private OLVColumn olvColumn1;

        private OLVColumn olvColumn2;

        private OLVColumn olvColumn3;

        private Panel panel3;

        private Button button1;

        private Button button2;

        private Panel panel4;

        private GroupBox groupBox4;

        private RadioButton radioButton1;

        private RadioButton radioButton2;

        private DataGridView dataGridView1;

        /// <summary>
        /// In a DataGridView, the check box column holds a per-row boolean and the text box column
        /// holds per-row text.
        /// </summary>
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private ToolStripButton toolStripButton3;

        private OLVColumn olvColumn4;

        private OLVColumn olvColumn5;

		/// <summary>
		/// 当前工作表面
		/// </summary>
		public IDocumentWorkspace WorkSpace { get; set; }
    }
}
