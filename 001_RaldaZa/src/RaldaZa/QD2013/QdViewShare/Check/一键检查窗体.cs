/*
 * Builds the window for running a check plan over a workspace and reviewing the errors it finds.
 * The top strip holds the plan choice, the scope, the check and abort buttons, a progress bar and
 * a status line. The left side is a tree of check items with checkboxes. The right side is a tree
 * list of errors with name, type, error and fix columns. OK and close buttons at the bottom end
 * the dialog.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using System.Threading;
using System.Windows.Forms;


namespace RaldaZa.QD2013.QdViewShare.Check
{
	public class 一键检查窗体 : Form
	{
        /// <summary>
        /// Cancelling this token source is how a running check is aborted.
        /// </summary>
        private CancellationTokenSource _abort;
        /// <summary>
        /// A single static instance means the form is reused rather than opened more than once.
        /// </summary>
        private static 一键检查窗体 _instance;
        private ElementCheckPlan _currentCheckPlan = null;
        private ElementCheckHelper _elementCheckHelper;
        /// <summary>
        /// _isChecking and _inited are the flags that track whether a check is running and whether
        /// the form has been set up.
        /// </summary>
        private bool _isChecking = false;
        private bool _inited = false;
        /// <summary>
        /// The workspace the form is bound to. Check results refer to elements in this workspace.
        /// </summary>
        private IDocumentWorkspace _bindedWorkspace;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.ComboBox cbPlan;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.GroupBox gbCheckItems;
        private System.Windows.Forms.TreeView tvCheckItems;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.GroupBox gbErrorInfo;
        /// <summary>
        /// The error list is public, unlike every other control here.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlErrorInfo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colError;
        /// <summary>
        /// The fix column is edited through repositoryItemButtonEdit, which is added to the tree
        /// list's repository below.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFix;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private System.Windows.Forms.Panel panelMode;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbCurrent;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Abort starts disabled because no check is running when the form opens.
        /// </summary>
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbExpand;
        private System.Windows.Forms.ToolStripButton tsbCollapse;
        private System.Windows.Forms.ToolStripButton tsbFix;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// With AcceptButton and CancelButton set to these buttons, Enter closes a modal dialog
        /// with OK and Esc closes it with Cancel.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// The constructor only builds the controls and wires no handlers.
        /// </summary>
        public 一键检查窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every control is created and placed between SuspendLayout and ResumeLayout(false), so
        /// layout is not recalculated as each control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblPlan = new System.Windows.Forms.Label();
            this.cbPlan = new System.Windows.Forms.ComboBox();
            this.panelMode = new System.Windows.Forms.Panel();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbCurrent = new System.Windows.Forms.RadioButton();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.gbCheckItems = new System.Windows.Forms.GroupBox();
            this.tvCheckItems = new System.Windows.Forms.TreeView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.gbErrorInfo = new System.Windows.Forms.GroupBox();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbExpand = new System.Windows.Forms.ToolStripButton();
            this.tsbCollapse = new System.Windows.Forms.ToolStripButton();
            this.tsbFix = new System.Windows.Forms.ToolStripButton();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.tlErrorInfo = new RaldaZa.UIControl.cxTreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colError = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colFix = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // panelTop: the check plan, the scope, the run and its progress
            //
            this.lblPlan.Location = new System.Drawing.Point(8, 12);
            this.lblPlan.Size = new System.Drawing.Size(60, 20);
            this.lblPlan.Text = "检查方案";
            this.cbPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlan.Location = new System.Drawing.Point(72, 8);
            this.cbPlan.Name = "cbPlan";
            this.cbPlan.Size = new System.Drawing.Size(180, 20);
            this.rbAll.Checked = true;
            this.rbAll.Location = new System.Drawing.Point(0, 4);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(80, 20);
            this.rbAll.Text = "整个工程";
            this.rbCurrent.Location = new System.Drawing.Point(84, 4);
            this.rbCurrent.Name = "rbCurrent";
            this.rbCurrent.Size = new System.Drawing.Size(90, 20);
            this.rbCurrent.Text = "当前单位工程";
            this.panelMode.Controls.Add(this.rbAll);
            this.panelMode.Controls.Add(this.rbCurrent);
            this.panelMode.Location = new System.Drawing.Point(264, 4);
            this.panelMode.Size = new System.Drawing.Size(180, 28);
            this.btnCheck.Location = new System.Drawing.Point(452, 7);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.Text = "检查";
            this.btnAbort.Enabled = false;
            this.btnAbort.Location = new System.Drawing.Point(533, 7);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.Text = "中止";
            this.progressBar.Location = new System.Drawing.Point(616, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(160, 18);
            this.lblStatus.Location = new System.Drawing.Point(8, 38);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(760, 18);
            this.panelTop.Controls.Add(this.lblPlan);
            this.panelTop.Controls.Add(this.cbPlan);
            this.panelTop.Controls.Add(this.panelMode);
            this.panelTop.Controls.Add(this.btnCheck);
            this.panelTop.Controls.Add(this.btnAbort);
            this.panelTop.Controls.Add(this.progressBar);
            this.panelTop.Controls.Add(this.lblStatus);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Height = 60;
            //
            // panelLeft: the check items
            //
            this.tvCheckItems.CheckBoxes = true;
            this.tvCheckItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCheckItems.Name = "tvCheckItems";
            this.gbCheckItems.Controls.Add(this.tvCheckItems);
            this.gbCheckItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCheckItems.Text = "检查项目";
            this.panelLeft.Controls.Add(this.gbCheckItems);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Width = 240;
            //
            // panelRight: the errors found, with the tools to open, close and mend them
            //
            this.tsbExpand.Text = "展开";
            this.tsbCollapse.Text = "折叠";
            this.tsbFix.Text = "修复";
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbExpand, this.tsbCollapse, this.tsbFix });
            this.lblErrorCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Width = 160;
            this.panelToolbar.Controls.Add(this.toolStrip);
            this.panelToolbar.Controls.Add(this.lblErrorCount);
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Height = 26;
            this.colName.Caption = "名称";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colType.Caption = "类型";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 1;
            this.colError.Caption = "错误信息";
            this.colError.FieldName = "Error";
            this.colError.Name = "colError";
            this.colError.Visible = true;
            this.colError.VisibleIndex = 2;
            this.colFix.Caption = "修复";
            this.colFix.ColumnEdit = this.repositoryItemButtonEdit;
            this.colFix.FieldName = "Fix";
            this.colFix.Name = "colFix";
            this.colFix.Visible = true;
            this.colFix.VisibleIndex = 3;
            this.tlErrorInfo.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colName, this.colType, this.colError, this.colFix });
            this.tlErrorInfo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemComboBox, this.repositoryItemButtonEdit, this.repositoryItemPopupContainerEdit });
            this.tlErrorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlErrorInfo.Name = "tlErrorInfo";
            this.gbErrorInfo.Controls.Add(this.tlErrorInfo);
            this.gbErrorInfo.Controls.Add(this.panelToolbar);
            this.gbErrorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbErrorInfo.Text = "错误信息";
            this.panelRight.Controls.Add(this.gbErrorInfo);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // panelBottom
            //
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(620, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(701, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "关闭";
            this.panelBottom.Controls.Add(this.btnOk);
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Height = 40;
            //
            // 一键检查窗体
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(784, 520);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "一键检查窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "一键检查";
            this.ResumeLayout(false);
        }
	}
}
