/*
 * Declares the fields and controls of a Windows Forms dialog: a selector, the document workspace,
 * a current item with an int index, and ration data, plus a tree list with nine columns, four
 * check boxes, a button and two DevExpress buttons. The OldDeItem property is a plain
 * auto-property that outside code sets or reads with no checks.
 */
using RaldaZa.CommonCore;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using ControlLib;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
	/// <summary>
	/// 批量替换套定额的窗体
	/// </summary>
    public class BatchReplaceDeXmForm : System.Windows.Forms.Form
	{
		private XmSelector xmSelector;

		private IDocumentWorkspace documentWorkspace;

		private XmItem currentItem;

		/// <summary>
		/// As an int field, this holds zero until something assigns it.
		/// </summary>
		private int currentIndex;

		private RationData rationData;

		private IContainer components;

		private GroupBox groupBox1;

		private Button button1;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private GroupBox groupBox2;

		private SimpleButton simpleButton1;

		private GroupBox groupBox3;

		private XmSelectionControl xmSelectionControl;

		private GroupBox groupBox4;

		/// <summary>
		/// This is the tree list type from RaldaZa.UIControl, while its nine TreeListColumn fields
		/// are DevExpress columns.
		/// </summary>
		private RaldaZa.UIControl.cxTreeList treeList;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

        private TreeListColumn treeListColumn6;

        private TreeListColumn treeListColumn7;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        /// <summary>
        /// A DevExpress in-place editor that shows the values of whichever tree list column uses it
        /// as check boxes.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton simpleButton2;

		/// <summary>
		/// 替换前的子目
		/// </summary>
		public RaldaZa.QD2013.Model.XmItem OldDeItem { get; set; }
    }
}
