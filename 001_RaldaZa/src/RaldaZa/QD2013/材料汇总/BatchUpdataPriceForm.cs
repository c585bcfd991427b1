/*
 * Holds the state and controls of a Windows Forms dialog whose match table maps each ClHzItem
 * entry to CDataRow rows. It also keeps lists of items and rows, the field, column and sheet names
 * in use, and the current file, sheet and index. The UI is a cxTreeList with its columns and
 * in-place editors, two order radio buttons, a custom combo box panel, toolbar buttons, and update
 * and cancel buttons. Only declarations are present, so every reference field starts null and
 * every flag starts false until other code assigns it.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Excel.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase.CustomComboBox;
using RaldaZa.QD2013.材料汇总;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using 设备汇总.Forms;
using System.Xml.XPath;

namespace RaldaZa.QD2013.材料汇总
{
	/// <summary>
	/// Derives straight from Form, not from a project base view; one shared instance reference is
	/// kept in the static field at the end.
	/// </summary>
	public class BatchUpdataPriceForm : Form
	{
        private bool isInitialized;
        private bool isUpdating;
        private string currentFilePath;
        private int currentIndex;
        private string currentSheetName;
        /// <summary>
        /// 标准的排列顺序
        /// </summary>
        public bool IsDefaultOrder { get; set; }
        private IEnumerable<XElement> configElements;
        private IDocumentWorkspace workSpace;
        /// <summary>
        /// 当前工作目录
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            // Plain pass-through to workSpace with no check, so null can be stored and every
            // reader must allow for it.
            get { return this.workSpace; }
            set { this.workSpace = value; }
        }
        private List<ClHzItem> clHzItems;
        private IEnumerable<ClHzItem> selectedClHzItems;
        private List<CDataRow> dataRows;
        private List<CDataRow> matchedRows;
        /// <summary>
        /// For each ClHzItem, a map from one CDataRow to a list of CDataRows; with no initializer
        /// it is null until assigned, so reads must come after it is built.
        /// </summary>
        private Dictionary<ClHzItem, Dictionary<CDataRow, List<CDataRow>>> matchResults;
        /// <summary>
        /// 当前批量替换文件的匹配项
        /// </summary>
        public List<string> MatchFields { get; set; }
        private List<string> fieldNames;
        private string currentField;
        private List<string> columnNames;
        private List<string> sheetNames;
        private bool isClosing;
		private IContainer components;

		/// <summary>
		/// Public, so code outside the form can reach the tree list directly.
		/// </summary>
		public cxTreeList tlMaterial;

		private GroupBox gpMatchFields;

		private RadioButton rbDefaultOrder;

		private RadioButton rbMaterialOrder;

		private Panel pnlCustomComboBox;

		private Button btnUpdate;

		private Button btnCancel;

		private Label labelTip;

		private Button btnGoToWorkspace;

		private Button btnUseWorkSpace;

		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

		private TreeListColumn treeListColumn6;

		private TreeListColumn treeListColumn7;

		private TreeListColumn treeListColumn8;

		private GroupBox gpFileList;

		private Label lbUpdateDesic;

		private GroupBox gpEquipmentFileList;

		private Label lbEquipmentUpdateDesic;

		private TreeListColumn treeListColumn9;

		private TreeListColumn treeListColumn10;

		private TreeListColumn treeListColumn11;

		private ContextMenuStrip ctsBatchUpdataPrice;

		/// <summary>
		/// DevExpress repository items are editor settings that tree list columns reference rather
		/// than own.
		/// </summary>
		private RepositoryItemMemoEdit rItemMemoLablePrice;

		private RepositoryItemPopupContainerEdit rItemSbpc;

		private RepositoryItemCheckEdit rItemcheckEdit;

		private RepositoryItemComboBox rItemComboBox;

		private Panel pnlRight;

		private ToolStrip toolStrip2;

		private ToolStripButton toolStripButton7;

		private ToolStripButton btnSelectAll;

		private ToolStripButton btnSelectNone;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel toolStripLabel1;

		private CustomComboBox cmbClfl;

		private CustomComboBox cmbQdje;

		private CheckBox chkEquipNoopCalc;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripLabel toolStripLabel2;

		private ToolStripLabel toolStripLabel3;

		private ToolStripComboBox tscbDownCaption;

		private CheckBox chkClearPrice;

		/// <summary>
		/// Static, so all callers share one reference, which stays null until assigned.
		/// </summary>
		private static BatchUpdataPriceForm instance;
	}

}
