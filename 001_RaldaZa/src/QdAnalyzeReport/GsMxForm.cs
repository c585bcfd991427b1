/*
 * Shows a ZbProjectHelper's GsDwList in one reusable window as a four-column DevExpress tree list:
 * 名称, 变量, 数量 and 金额, bound to Name, Var, Sl and Je. Callers reach the window through Instance and
 * pass it data with ShowFxReport, which binds a new BindingList and shows the window when it is
 * hidden.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using QdAnalyze;
using RaldaZa.QD2013.Model.Analyze;
using RaldaZa.UIControl;

namespace QdAnalyzeReport
{
    public class GsMxForm : Form
    {
        private ZbProjectHelper projectHelper;
        private IContainer components;
        public cxTreeList TreeList;
        private TreeListBand band1;
        private TreeListColumn column1;
        private TreeListBand band2;
        private TreeListColumn column2;
        private TreeListBand band3;
        private TreeListColumn column3;
        private TreeListBand band4;
        private TreeListColumn column4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit4;

        private static GsMxForm _instance;

        /// <summary>
        /// The one detail window (计算明细); a closed window is made anew.
        /// </summary>
        public static GsMxForm Instance
        {
            get
            {
                // IsDisposed covers a window the user has closed: closing a form shown with Show
                // disposes it, so the next call builds a new one.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new GsMxForm();
                }
                return _instance;
            }
        }

        public GsMxForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the analysis items of the project's units (名称, 变量, 数量, 金额) of the helper.
        /// </summary>
        public void ShowFxReport(ZbProjectHelper aProjectHelper)
        {
            this.projectHelper = aProjectHelper;
            // Null entries of GsDwList are left out, so [a, null, b] binds as two rows; a null
            // helper unbinds the list, and ToList copies the list, so later changes show only
            // after another call.
            this.TreeList.DataSource = this.projectHelper == null ? null : new BindingList<QdAnalzeItem>(this.projectHelper.GsDwList.Where(p => p != null).ToList());
            if (this.Visible == false)
            {
                this.Show();
            }
            this.BringToFront();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.TreeList = new cxTreeList();
            this.band1 = new TreeListBand();
            this.band2 = new TreeListBand();
            this.band3 = new TreeListBand();
            this.band4 = new TreeListBand();
            this.column1 = new TreeListColumn();
            this.column2 = new TreeListColumn();
            this.column3 = new TreeListColumn();
            this.column4 = new TreeListColumn();
            this.textEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.textEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.SuspendLayout();
            this.band1.Caption = "名称";
            this.band1.Name = "band1";
            this.band1.Columns.Add(this.column1);
            this.band2.Caption = "变量";
            this.band2.Name = "band2";
            this.band2.Columns.Add(this.column2);
            this.band3.Caption = "数量";
            this.band3.Name = "band3";
            this.band3.Columns.Add(this.column3);
            this.band4.Caption = "金额";
            this.band4.Name = "band4";
            this.band4.Columns.Add(this.column4);
            this.column1.Caption = "名称";
            this.column1.FieldName = "Name";
            this.column1.Name = "column1";
            this.column1.ColumnEdit = this.textEdit1;
            this.column1.Visible = true;
            this.column1.VisibleIndex = 0;
            this.column2.Caption = "变量";
            this.column2.FieldName = "Var";
            this.column2.Name = "column2";
            this.column2.ColumnEdit = this.textEdit2;
            this.column2.Visible = true;
            this.column2.VisibleIndex = 1;
            this.column3.Caption = "数量";
            this.column3.FieldName = "Sl";
            this.column3.Name = "column3";
            this.column3.ColumnEdit = this.textEdit3;
            this.column3.Visible = true;
            this.column3.VisibleIndex = 2;
            this.column4.Caption = "金额";
            this.column4.FieldName = "Je";
            this.column4.Name = "column4";
            this.column4.ColumnEdit = this.textEdit4;
            this.column4.Visible = true;
            this.column4.VisibleIndex = 3;
            this.TreeList.Bands.AddRange(new TreeListBand[] { this.band1, this.band2, this.band3, this.band4 });
            this.TreeList.Columns.AddRange(new TreeListColumn[] { this.column1, this.column2, this.column3, this.column4 });
            this.TreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.textEdit1, this.textEdit2, this.textEdit3, this.textEdit4 });
            this.TreeList.Dock = DockStyle.Fill;
            this.TreeList.Name = "TreeList";
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.TreeList);
            this.Name = "GsMxForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "计算明细";
            this.ResumeLayout(false);
        }
    }
}
