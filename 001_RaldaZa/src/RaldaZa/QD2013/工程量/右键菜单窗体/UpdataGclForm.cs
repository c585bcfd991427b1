/*
 * Holds the state and controls of a Windows Forms dialog: a document workspace, lists of field
 * names, two lists of CDataRow sheet rows, a TreeView of catalogs beside a cxTreeList of data, and
 * two nested types that pair rows with their matched sheet rows. The only logic shown is the
 * Checked accessor pair, so these members impose no call order of their own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Excel.Core;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
	public class UpdataGclForm : Form
	{
		/// <summary>
		/// Public auto-property with its own storage; it is a separate member from the private
		/// Workspace field below, so setting one leaves the other unchanged.
		/// </summary>
		public IDocumentWorkspace WorkSpace
		{
			get;
			set;
		}

		/// <summary>
		/// Separate from the private matchDirections list; this property stays null until a caller
		/// assigns a list.
		/// </summary>
		public List<string> MatchFields
		{
			get;
			set;
		}

		/// <summary>
		/// Distinct from the private showFields field despite the similar name; C# treats the two
		/// as separate members because their case differs.
		/// </summary>
		public List<string> ShowFields
		{
			get;
			set;
		}

		private bool OnlyShowBlck;

		private string NodeGuid;

		private IEnumerable<XElement> cloneTEmpNodes;

		private ElementType NodeElementType;

		private bool InitFinished;

		private TreeNode ParentNode;

		private IDocumentWorkspace Workspace;

		private ElementType ElementType;

		private List<CDataRow> newSheetData;

		private List<CDataRow> curSheetData;

		private List<string> matchDirections;

		private List<string> showFields;

		private IContainer components;

		private GroupBox groupBox1;

		private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox cboSheets;

		private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox customComboBox2;

		private Panel panel1;

		private ToolStrip toolStrip1;

		private ToolStripButton tsbMatch;

		private ToolStripButton toolStripButton2;

		private ToolStripButton toolStripButton3;

		private ToolStripSeparator toolStripSeparator1;

		private Label label1;

		private Label label2;

		private GroupBox groupBox2;

		private Button button1;

		private Label label3;

		private Button button2;

		private Panel panel2;

		private Button button3;

		private Button button4;

		private ToolStripLabel toolStripLabel1;

		private SplitContainer splitContainer1;

		private TreeView tvCatalogs;

		/// <summary>
		/// Public field, so code outside the form can reach the data tree list directly.
		/// </summary>
		public cxTreeList tlData;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private RepositoryItemMemoEdit repositoryItemMemoEdit1;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private RadioButton radioButton4;

		private Label lblStatus;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripLabel toolStripLabel2;

		private ToolStripLabel toolStripLabel3;

		/// <summary>
		/// Static, so one reference is shared by every instance of the form.
		/// </summary>
		private static UpdataGclForm _Instance;

		private class CatalogMatchState
		{
			private bool _Checked;

			private GcCatalog curGcCatlog;

			private List<RowData> matchedRowData;

			private List<RowData> notMatchedRowData;

			private List<CDataRow> curSheetData;

			private int UpdatedCount;

			/// <summary>
			/// 枚举是否已经选中
			/// </summary>
			public bool Checked
			{
				// Checked reads and writes _Checked directly, with no validation and no change
				// event.
				get
				{
					return this._Checked;
				}
				set
				{
					this._Checked = value;
				}
			}
		}

		public class RowData
		{
			private bool Matched;

			private XmItem item;

			private CDataRow excelColumnData;

			private List<CDataRow> matchedExcelData;

			/// <summary>
			/// 表格里的某行数据
			/// </summary>
			public CDataRow ExcelColumnData
			{
				// ExcelColumnData and MatchedExcelData are auto-properties with their own storage,
				// independent of the private excelColumnData and matchedExcelData fields.
				get;
				set;
			}

			/// <summary>
			/// 匹配到的表格的数据
			/// </summary>
			public List<CDataRow> MatchedExcelData
			{
				get;
				set;
			}
		}
	}
}
