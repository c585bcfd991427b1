/*
 * A Windows Forms dialog laid out on a two-page tab control. It has several tool strips, three
 * two-column cxTreeLists, a block of seven NumericUpDown controls, three radio buttons, and
 * further numeric and check controls. Its state is a workspace, an AccuracySetting reference, a
 * read-only flag and two integer widths.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.Utility;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList.Columns;
using Microsoft.VisualBasic.CompilerServices;
namespace RaldaZa.QD2013.WorkSpace.输入设置
{
	public class 工程属性窗体 : Form
	{
		private IDocumentWorkspace _workspace;

		/// <summary>
		/// WorkSpace is an auto-property with its own storage, so it and _workspace can hold
		/// different workspaces.
		/// </summary>
		public IDocumentWorkspace WorkSpace
		{
			get;
			set;
		}

		private AccuracySetting _srcSetting;

		private bool _IsReadOnly;

		/// <summary>
		/// Both width fields start at 0 until assigned.
		/// </summary>
		private int leftWdtCat;

		private int leftWdtAcc;

		private IContainer components;

		private Panel pnlNavi;

		private Panel panel4;

		private GroupBox grpMainFrame;

		private Panel panel3;

		private TabControl tabCtlHz;

		private TabPage tpTermInfo;

		private Panel panel6;

		private GroupBox groupBox2;

		private GroupBox groupBox1;

		private ToolStrip toolStrip2;

		private ToolStripButton btnNewProTerm;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripButton btnDel;

		private ToolStripSeparator toolStripSeparator5;

		private Label lblCatalogTemplete;

		private Button btnCancel;

		private Button btnOk;

		private Panel panel9;

		private Panel panel10;

		/// <summary>
		/// With a shared parent and AutoCheck on, at most one of these three can be checked at a
		/// time; checking rdoCalcMethod3 clears the other two.
		/// </summary>
		private RadioButton rdoCalcMethod3;

		private RadioButton rdoCalcMethod2;

		private RadioButton rdoCalcMethod1;

		private cxTreeList treeList2;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private ToolStrip toolStrip5;

		private ToolStripButton toolStripButton8;

		private ToolStripButton toolStripButton9;

		private ToolStripButton btnSetTermToJisuanSameAs;

		private cxTreeList cxTreeList1;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private ToolStrip toolStrip3;

		private ToolStripButton toolStripButton5;

		private ToolStripButton toolStripButton6;

		private ToolStripButton toolStripButton7;

		private cxTreeList treeList3;

		private TreeListColumn treeListColumn5;

		private TreeListColumn treeListColumn6;

		private ToolStrip toolStripSetAccuraccy;

		private ToolStripButton toolStripButton2;

		private Panel panel1;

		/// <summary>
		/// A NumericUpDown keeps Value within Minimum and Maximum, which default to 0 and 100.
		/// Setting Value to 150 under those limits throws ArgumentOutOfRangeException, while
		/// out-of-range typed text is clamped.
		/// </summary>
		private NumericUpDown numTotalOther;

		private NumericUpDown numTotalMat;

		private NumericUpDown numTotalEquipment;

		private NumericUpDown numTotalUnit;

		private NumericUpDown numTotalPer;

		private NumericUpDown numTotalMain;

		private NumericUpDown numTotalJiSuan;

		private Label label4;

		private Label label3;

		private Label label2;

		private Label label1;

		private Label label6;

		private Label label5;

		private Label label7;

		private ToolStrip toolStripAccuraccyTerm;

		private ToolStripButton toolStripButton1;

		private TabPage tpView;

		private GroupBox groupBox3;

		/// <summary>
		/// These four NumericUpDown fields follow the same range rule as the seven above.
		/// </summary>
		private NumericUpDown nudTriggerCnt;

		private Label label9;

		private CheckBox cbxIsPaused;

		private NumericUpDown nudCatLeft;

		private NumericUpDown nudAccLeft;

		private NumericUpDown nudCatRowInterval;

		private Label label12;

		private Label label11;

		private Label label10;
	}
}
