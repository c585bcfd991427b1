using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    public partial class frmExcelImport : Form
    {
        /// <summary>
        /// Imports material rows from an Excel workbook through NPOI. The header layout is tracked
        /// per sheet, keyed by sheet index.
        /// </summary>
        private IDocumentWorkspace workspace;
        private IWorkbook book;
        public 装材汇总Form view;
        /// <summary>
        /// Starts false, so the first row is treated as data unless the user marks it as remarks.
        /// </summary>
        private bool bFirstRowRemarks = false;
        private bool bFirstRowFieldDeclare;
        private bool isfw;
        private bool isQdGn;
        /// <summary>
        /// The row where header detection starts; rows before it are not read as headers.
        /// </summary>
        private int iSpliterStartRow;
        /// <summary>
        /// For each sheet index, maps a field name to a column index in that sheet. A sheet with no
        /// entry has no mapped columns.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> dicFieldIndex = new Dictionary<int, Dictionary<string, int>>();
        private Dictionary<int, IRow> dicHeaderRow = new Dictionary<int, IRow>();
        private Dictionary<int, List<string>> dicSelectedHeaderRow = new Dictionary<int, List<string>>();
        /// <summary>
        /// Rows in this list are excluded from the import. Indices are NPOI zero-based row numbers.
        /// </summary>
        private List<int> lstIgnoredRowIndex = new List<int>();
        /// <summary>
        /// Matches any sheet name that contains a pair of parentheses, such as "Sheet (2)", so
        /// those sheets can be skipped.
        /// </summary>
        private static Regex ignoreSheetNameRegex = new Regex(@".*\(.*\).*");

        /// <summary>
        /// Keyed by section id so that each section is resolved once and reused across imported
        /// rows.
        /// </summary>
        private Dictionary<string, Fxgc> dicUsedFxGc = new Dictionary<string, Fxgc>();

        private Dictionary<string, ImportEntry> mappingFieldDic;
        private int currentGcMode;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox textBox1;
        public RaldaZa.UIControl.cxTreeList treeList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.Label label2;

        public frmExcelImport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Describes one target field: Name is the field key, Caption is the label shown, and Match
        /// is the header text it is matched against.
        /// </summary>
        internal class ImportEntry
        {
            private bool isSelected;
            public string Name { get; set; }
            public string Caption { get; set; }
            public string Match { get; set; }
        }
    }
}
