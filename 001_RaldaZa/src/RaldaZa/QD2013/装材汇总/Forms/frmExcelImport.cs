/*
 * Holds the state and layout of an Excel import dialog: an NPOI workbook, index-keyed maps of
 * field positions, header rows and chosen header names, a list of ignored row indices, and a
 * name-keyed table of ImportEntry mappings. In the code shown, the constructor builds the controls
 * through InitializeComponent, and Dispose releases them.
 */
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
        private IDocumentWorkspace workspace;
        private IWorkbook book;
        public 装材汇总Form view;
        private bool bFirstRowRemarks = false;
        private bool bFirstRowFieldDeclare;
        private bool isfw;
        private bool isQdGn;
        private int iSpliterStartRow;
        /// <summary>
        /// The four collections below start empty with each dialog and are keyed by an int index.
        /// The first holds, per key, an int position for each string name.
        /// </summary>
        private Dictionary<int, Dictionary<string, int>> dicFieldIndex = new Dictionary<int, Dictionary<string, int>>();
        private Dictionary<int, IRow> dicHeaderRow = new Dictionary<int, IRow>();
        private Dictionary<int, List<string>> dicSelectedHeaderRow = new Dictionary<int, List<string>>();
        private List<int> lstIgnoredRowIndex = new List<int>();
        /// <summary>
        /// Matches any name that has an opening and a closing parenthesis in that order, such as
        /// "Sheet1(2)" or "(a)". The leading and trailing .* let the parentheses sit anywhere in
        /// the name.
        /// </summary>
        private static Regex ignoreSheetNameRegex = new Regex(@".*\(.*\).*");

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

        /// <summary>
        /// Only lays out the controls. The import state fields keep their initial values until
        /// something assigns them.
        /// </summary>
        public frmExcelImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The import dialog's controls: the sheet choice (label1, comboBox1) and start row (label2,
        /// textBox1) above, the column-mapping tree (treeList1, its field cells edited through
        /// repositoryItemComboBox1) with its toolbar, and the import/refresh/close buttons below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.treeList1 = new RaldaZa.UIControl.cxTreeList();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Text = "工作表";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(60, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(200, 20);
            this.comboBox1.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(280, 22);
            this.label2.Name = "label2";
            this.label2.Text = "起始行";
            this.textBox1.Location = new System.Drawing.Point(330, 18);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 21);
            this.textBox1.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripButton4});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "全选";
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "全不选";
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "忽略行";
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "恢复行";
            // 
            // treeList1
            // 
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Name = "treeList1";
            this.treeList1.RepositoryItems.Add(this.repositoryItemComboBox1);
            this.treeList1.TabIndex = 3;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 40);
            this.panel1.TabIndex = 4;
            this.button1.Location = new System.Drawing.Point(380, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Text = "导入";
            this.button2.Location = new System.Drawing.Point(465, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.Text = "刷新";
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button3.Location = new System.Drawing.Point(550, 8);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.Text = "关闭";
            // 
            // frmExcelImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button3;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "frmExcelImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excel导入";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The component container is released only on an explicit dispose, when disposing is true.
        /// Either way, the base class then disposes the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// One mapping entry, stored in mappingFieldDic under a string key. Name, Caption and Match
        /// are plain settable strings with no checks.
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
