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
        public RaldaZa.UIControl.cxTreeList tlErrorInfo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colError;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFix;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private System.Windows.Forms.Panel panelMode;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbCurrent;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbExpand;
        private System.Windows.Forms.ToolStripButton tsbCollapse;
        private System.Windows.Forms.ToolStripButton tsbFix;
        private System.Windows.Forms.Label lblErrorCount;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnClose;
	}
}
