using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The controls of the estimate summary window: the fee rows of the project's summary (name, rate, base, amount)
    /// in subProjectTreeList, and a 计算 button that works the summary out again.
    /// </summary>
    public partial class 城建院概算汇总窗口
    {
        public 城建院概算汇总窗口()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.summaryHelper = new EstimateSummaryHelper();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.subProjectTreeList = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.PopControl = new PopupContainerControl();
            this.panel1 = new Panel();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "计算";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "打印";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "费用标准";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton1, this.toolStripButton2, this.toolStripButton3 });
            this.toolStrip1.Name = "toolStrip1";
            this.treeListColumn1.Caption = "费用名称";
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "费率(%)";
            this.treeListColumn2.FieldName = "Fx";
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Caption = "计算基数";
            this.treeListColumn3.FieldName = "Jsjs";
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn4.Caption = "金额";
            this.treeListColumn4.FieldName = "Value";
            this.treeListColumn4.VisibleIndex = 3;
            this.subProjectTreeList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4 });
            this.subProjectTreeList.Dock = DockStyle.Fill;
            this.subProjectTreeList.Name = "subProjectTreeList";
            this.subProjectTreeList.CellValueChanged += new CellValueChangedEventHandler(this.subProjectTreeList_CellValueChanged);
            this.PopControl.Name = "PopControl";
            this.PopControl.Visible = false;
            this.panel1.Controls.Add(this.subProjectTreeList);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PopControl);
            this.Controls.Add(this.toolStrip1);
            this.Name = "城建院概算汇总窗口";
            this.Text = "概算汇总";
            this.Load += new EventHandler(this.城建院概算汇总窗口_Load);
            this.toolStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the estimate summary of the workspace's project.
        /// </summary>
        private void 城建院概算汇总窗口_Load(object sender, EventArgs e)
        {
            Document doc = Workspace == null ? null : Workspace.Document;
            if (doc == null || doc.DalrenorGsHzInfo == null)
                return;
            subProjectTreeList.dalrenorGsHzInfo = doc.DalrenorGsHzInfo;
            subProjectTreeList.DataSource = EstimateInfo.FyItems;
        }

        /// <summary>
        /// A rate or base typed into a row works the summary out again.
        /// </summary>
        private void subProjectTreeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (flag || EstimateInfo == null)
                return;
            if (e.Column == treeListColumn2 || e.Column == treeListColumn3)
                CalcSummary();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            CalcSummary();
        }

        /// <summary>
        /// 费用标准: shows the fee-standard editor (UctrlFyBz) in the window's popup panel.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (bzDetailControl == null)
            {
                bzDetailControl = new UctrlFyBz(this) { Dock = DockStyle.Fill };
                PopControl.Controls.Add(bzDetailControl);
                PopControl.Dock = DockStyle.Right;
                PopControl.Width = 520;
            }
            bzDetailControl.Visible = true;
            PopControl.Visible = true;
            PopControl.BringToFront();
        }

        /// <summary>
        /// 打印: the print window (城建院打印窗口) of the workspace's estimate reports.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            new 城建院打印窗口 { Workspace = Workspace }.Show(this);
        }

        /// <summary>
        /// Works the project's estimate summary out with the workspace's calculator (GsFyCxCalctor) and shows the new amounts.
        /// </summary>
        private void CalcSummary()
        {
            var ws = Workspace as DocumentWorkspace;
            if (ws == null || ws.Calctor == null || EstimateInfo == null)
                return;
            flag = true;
            try
            {
                ws.Calctor.DoCalcGsFyCx(ws.Document, false);
                subProjectTreeList.RefreshDataSource();
            }
            finally
            {
                flag = false;
            }
        }

        public void ExitWithCheck()
        {
            subProjectTreeList.PostEditor();
            Close();
        }

        public PopupContainerControl GetPopControl()
        {
            return PopControl;
        }
    }
}
