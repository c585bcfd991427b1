/*
 * Lets the user pick estimate reports from a checklist and send them to print, preview, design, or
 * a PDF or Excel file. Setting Workspace fills the tree with one checked row per entry in
 * ReportNames and creates the report builder. Every button and menu handler then goes through
 * OutputReports with a mode string and, for file output, a save-dialog filter. OutputReports
 * collects the checked rows through SelectedReports and passes them to the builder, so Workspace
 * must be set before any output happens.
 */
namespace RaldaZa.QD2013.WorkSpace
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class 城建院打印窗口 : Form
    {
        /// <summary>
        /// Neither field is set by the constructor shown here.
        /// </summary>
        private RaldaZa.QD2013.QDCommon.Interface.IReportBuilder _reportBuilder;
        /// <summary>
        /// Backs the Workspace property and supplies the default file name offered in the save
        /// dialog.
        /// </summary>
        private IDocumentWorkspace _workspace;
        private IContainer components;
        private SplitContainer splitContainer1;
        private Button btnCancel;
        private Button btnPdf;
        private Button btnExcel;
        public cxTreeList tlReportFile;
        private RepositoryItemCheckEdit chkSel;
        private TreeListColumn treeListColumn1;
        private RepositoryItemTextEdit riName;
        private TreeListColumn treeListColumn3;
        private RepositoryItemButtonEdit btnShowDescript;
        private TreeListBand treeListBind1;
        private TreeListBand treeListBind3;
        private Button btnPreview;
        private ContextMenuStrip ctmstReport;
        private ToolStripMenuItem tsbtnDesign;
        private ToolStripMenuItem tsbtnPreview;
        private Button btnPrint;

        /// <summary>
        /// Builds only the controls. No reports are loaded into tlReportFile here.
        /// </summary>
        public 城建院打印窗口()
        {
            this.InitializeComponent();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The context menu was created with components as its container, so disposing
            // components also releases ctmstReport.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tlReportFile is read-only and not editable. Report names show with a check editor, and
        /// prices with an ellipsis button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RaldaZa.QD2013.WorkSpace.城建院打印窗口));
            this.splitContainer1 = new SplitContainer();
            this.btnCancel = new Button();
            this.btnPrint = new Button();
            this.btnPdf = new Button();
            this.btnExcel = new Button();
            this.tlReportFile = new cxTreeList();
            this.treeListBind1 = new TreeListBand();
            this.treeListColumn1 = new TreeListColumn();
            this.btnShowDescript = new RepositoryItemButtonEdit();
            this.chkSel = new RepositoryItemCheckEdit();
            this.riName = new RepositoryItemTextEdit();
            this.treeListBind3 = new TreeListBand();
            this.treeListColumn3 = new TreeListColumn();
            this.btnPreview = new Button();
            this.ctmstReport = new ContextMenuStrip(this.components);
            this.tsbtnDesign = new ToolStripMenuItem();
            this.tsbtnPreview = new ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize) this.tlReportFile).BeginInit();
            ((ISupportInitialize) this.btnShowDescript).BeginInit();
            ((ISupportInitialize) this.chkSel).BeginInit();
            ((ISupportInitialize) this.riName).BeginInit();
            this.ctmstReport.SuspendLayout();
            base.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel1.Controls.Add(this.btnPrint);
            this.splitContainer1.Panel1.Controls.Add(this.btnPdf);
            this.splitContainer1.Panel1.Controls.Add(this.btnPreview);
            this.splitContainer1.Panel1.Controls.Add(this.btnExcel);
            this.splitContainer1.Panel2.Controls.Add(this.tlReportFile);
            this.splitContainer1.Size = new Size(0x2e1, 210);
            this.splitContainer1.SplitterDistance = 0x65;
            this.splitContainer1.TabIndex = 0;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Image = (Image) resources.GetObject("btnCancel.Image");
            this.btnCancel.Location = new Point(0x34, 0x60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 40);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "   取消";
            this.btnCancel.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Image = (Image) resources.GetObject("btnPrint.Image");
            this.btnPrint.Location = new Point(0x34, 0x20);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(120, 40);
            this.btnPrint.TabIndex = 9;
            this.btnPrint.Text = "    打印";
            this.btnPrint.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnPdf.FlatStyle = FlatStyle.Flat;
            this.btnPdf.Image = (Image) resources.GetObject("btnPdf.Image");
            this.btnPdf.Location = new Point(40, 0xe0);
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new Size(120, 40);
            this.btnPdf.TabIndex = 6;
            this.btnPdf.Text = "   输出到Pdf";
            this.btnPdf.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPdf.UseVisualStyleBackColor = true;
            this.btnPdf.Click += new EventHandler(this.btnPdf_Click);
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatStyle = FlatStyle.Flat;
            this.btnExcel.Image = (Image) resources.GetObject("btnExcel.Image");
            this.btnExcel.Location = new Point(0x34, 0xa0);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new Size(120, 40);
            this.btnExcel.TabIndex = 8;
            this.btnExcel.Text = "    输出到Excel文件";
            this.btnExcel.TextAlign = ContentAlignment.MiddleLeft;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
            this.tlReportFile.Columns.AddRange(new TreeListColumn[] { this.treeListColumn3, this.treeListColumn1 });
            this.tlReportFile.Dock = DockStyle.Fill;
            this.tlReportFile.Location = new Point(0, 0);
            this.tlReportFile.Name = "tlReportFile";
            this.tlReportFile.OptionsBehavior.AutoNodeHeight = false;
            this.tlReportFile.OptionsBehavior.AutoPopulateColumns = false;
            this.tlReportFile.OptionsBehavior.Editable = false;
            this.tlReportFile.OptionsBehavior.ReadOnly = true;
            this.tlReportFile.OptionsView.ShowBorders = false;
            this.tlReportFile.OptionsView.ShowHorzLines = false;
            this.tlReportFile.RepositoryItems.AddRange(new RepositoryItem[] { this.btnShowDescript, this.chkSel, this.riName });
            this.tlReportFile.SetNodeValue = null;
            this.tlReportFile.Size = new Size(0x27c, 210);
            this.tlReportFile.TabIndex = 3;
            this.treeListBind1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBind1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBind1.Columns.Add(this.treeListColumn3);
            this.treeListBind1.Name = "treeListBind1";
            this.treeListBind1.Width = 0x9e;
            this.treeListColumn1.Caption = "显示价格";
            this.treeListColumn1.ColumnEdit = this.btnShowDescript;
            this.treeListColumn1.FieldName = "DescriptionM";
            this.treeListColumn1.MinWidth = 60;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Width = 20;
            this.btnShowDescript.Appearance.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnShowDescript.Appearance.ForeColor = Color.Black;
            this.btnShowDescript.Appearance.Options.UseFont = true;
            this.btnShowDescript.Appearance.Options.UseForeColor = true;
            this.btnShowDescript.AppearanceFocused.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnShowDescript.AppearanceFocused.ForeColor = Color.Black;
            this.btnShowDescript.AppearanceFocused.Options.UseFont = true;
            this.btnShowDescript.AppearanceFocused.Options.UseForeColor = true;
            this.btnShowDescript.AutoHeight = false;
            this.btnShowDescript.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Ellipsis) });
            this.btnShowDescript.ButtonsStyle = BorderStyles.Default;
            this.btnShowDescript.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.chkSel.AutoHeight = false;
            this.chkSel.Name = "chkSel";
            this.riName.AutoHeight = false;
            this.riName.Name = "riName";
            this.treeListBind3.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBind3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBind3.Columns.Add(this.treeListColumn1);
            this.treeListBind3.Name = "treeListBind3";
            this.treeListBind3.Width = 0x25;
            this.treeListColumn3.Caption = "报表名";
            this.treeListColumn3.ColumnEdit = this.chkSel;
            this.treeListColumn3.FieldName = "Name";
            this.treeListColumn3.MinWidth = 120;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.VisibleIndex = -1;
            this.treeListColumn3.Width = 0x96;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = FlatStyle.Flat;
            this.btnPreview.Image = (Image) resources.GetObject("btnPreview.Image");
            this.btnPreview.Location = new Point(12, 0x20);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(0x63, 40);
            this.btnPreview.TabIndex = 10;
            this.btnPreview.Text = "     设计";
            this.btnPreview.TextAlign = ContentAlignment.MiddleLeft;
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            this.ctmstReport.ImageScalingSize = new Size(20, 20);
            this.ctmstReport.Items.AddRange(new ToolStripItem[] { this.tsbtnDesign, this.tsbtnPreview });
            this.ctmstReport.Name = "ctmstReport";
            this.ctmstReport.Size = new Size(0xa4, 0x34);
            this.tsbtnDesign.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tsbtnDesign.Name = "tsbtnDesign";
            this.tsbtnDesign.Size = new Size(0xa3, 0x1a);
            this.tsbtnDesign.Text = "设计报表";
            this.tsbtnDesign.Click += new EventHandler(this.tsbtnDesign_Click);
            this.tsbtnPreview.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tsbtnPreview.Name = "tsbtnPreview";
            this.tsbtnPreview.Size = new Size(0xa3, 0x1a);
            this.tsbtnPreview.Text = "预览报表";
            this.tsbtnPreview.Click += new EventHandler(this.tsbtnPreview_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2e1, 210);
            base.Controls.Add(this.splitContainer1);
            base.Name = "城建院打印窗口";
            this.Text = "报表导出";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize) this.tlReportFile).EndInit();
            ((ISupportInitialize) this.btnShowDescript).EndInit();
            ((ISupportInitialize) this.chkSel).EndInit();
            ((ISupportInitialize) this.riName).EndInit();
            this.ctmstReport.ResumeLayout(false);
            base.ResumeLayout(false);
        }
            /// <summary>
        /// The estimate reports the window lists, each a row checked to be printed or exported.
        /// </summary>
        public static readonly string[] ReportNames = { "概算汇总表" };

        /// <summary>
        /// The project whose reports are printed; setting it lists the reports and makes the
        /// builder that writes them.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return this._workspace; }
            set
            {
                this._workspace = value;
                // A fresh builder is made on every assignment, replacing any earlier one.
                this._reportBuilder = new RaldaZa.QD2013.WorkSpace.AppAction.DefaultReportBuilder { Workspace = value };
                // Clearing first keeps rows from doubling when Workspace is set more than once;
                // with the single entry in ReportNames the tree ends with exactly one row.
                this.tlReportFile.Nodes.Clear();
                foreach (string name in ReportNames)
                {
                    // Values are matched to the columns in the order they were added, so name
                    // fills the Name column and the empty string fills DescriptionM; the name is
                    // also kept in Tag, which is what SelectedReports reads.
                    TreeListNode node = this.tlReportFile.AppendNode(new object[] { name, string.Empty }, null);
                    node.Tag = name;
                    // Rows start checked, so output covers every listed report unless the user
                    // unchecks some.
                    node.Checked = true;
                }
            }
        }

        /// <summary>
        /// The names of the checked report rows.
        /// </summary>
        public List<string> SelectedReports()
        {
            var ret = new List<string>();
            // Only top-level nodes are scanned, and a checked row whose Tag is not a string is
            // skipped.
            foreach (TreeListNode node in this.tlReportFile.Nodes)
            {
                if (node.Checked && node.Tag is string)
                    ret.Add((string)node.Tag);
            }
            return ret;
        }

        /// <summary>
        /// Hands the checked reports to the builder: printed when no path is given, else written
        /// to the path chosen in a save dialog with the given filter.
        /// </summary>
        private void OutputReports(string styleMode, string filter)
        {
            List<string> reports = this.SelectedReports();
            // Before Workspace is set the builder is null, and with nothing checked there is
            // nothing to send; in either case the call returns without any message.
            if (this._reportBuilder == null || reports.Count == 0)
                return;
            string destPath = null;
            // Print, design and preview pass a null filter, so destPath stays null and no dialog
            // opens.
            if (filter != null)
            {
                // The suggested file name is the document's name, or empty when the workspace or
                // its document is null.
                using (var dialog = new SaveFileDialog { Filter = filter, FileName = this._workspace == null || this._workspace.Document == null ? string.Empty : this._workspace.Document.Name })
                {
                    // Cancelling the dialog stops the whole output, not just the file step.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    destPath = dialog.FileName;
                }
            }
            // Example: with 概算汇总表 checked and Excel chosen, the builder receives that one name,
            // mode Excel and the chosen .xls path.
            this._reportBuilder.ReportIt(reports, styleMode, destPath);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.OutputReports("打印", null);
        }

        private void btnPdf_Click(object sender, EventArgs e)
        {
            this.OutputReports("Pdf", "Pdf文件(*.pdf)|*.pdf");
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            this.OutputReports("Excel", "Excel文件(*.xls)|*.xls");
        }

        /// <summary>
        /// Sends the same 设计 mode as the context menu's design item.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.OutputReports("设计", null);
        }

        private void tsbtnDesign_Click(object sender, EventArgs e)
        {
            this.OutputReports("设计", null);
        }

        private void tsbtnPreview_Click(object sender, EventArgs e)
        {
            this.OutputReports("预览", null);
        }
    }
}
