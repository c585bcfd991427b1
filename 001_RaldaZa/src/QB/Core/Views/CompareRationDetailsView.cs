/*
 * Lays out four docked controls and their data columns for comparing bill rows.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;

namespace QB.Core.Views
{
    /// <summary>
    /// 定额比较 details: the section tree (tlCatalogs), the compared bill rows (tlQdItems), the
    /// chosen row's detail (vGridControl) and its lines (pcQdDetail).
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CompareRationDetailsView : UserControl
    {
        public TreeList tlCatalogs;
        public TreeList tlQdItems;
        public VGridControl vGridControl;
        public TreeList pcQdDetail;

        public CompareRationDetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Fill list is added first because WinForms docks the last-added control first, so the
        /// Fill list takes only the space the side and bottom panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlCatalogs = new TreeList();
            this.tlQdItems = new TreeList();
            this.vGridControl = new VGridControl();
            this.pcQdDetail = new TreeList();
            this.SuspendLayout();
            this.tlCatalogs.Name = "tlCatalogs";
            this.tlCatalogs.Dock = DockStyle.Left;
            this.tlCatalogs.Width = 220;
            this.tlCatalogs.Columns.AddVisible("MC", "分部名称");
            this.vGridControl.Name = "vGridControl";
            this.vGridControl.Dock = DockStyle.Right;
            this.vGridControl.Width = 260;
            this.pcQdDetail.Name = "pcQdDetail";
            this.pcQdDetail.Dock = DockStyle.Bottom;
            this.pcQdDetail.Height = 160;
            this.pcQdDetail.Columns.AddVisible("BH", "编号");
            this.pcQdDetail.Columns.AddVisible("MC", "名称");
            this.pcQdDetail.Columns.AddVisible("DW", "单位");
            this.pcQdDetail.Columns.AddVisible("SL", "工程量");
            this.pcQdDetail.Columns.AddVisible("DJ", "单价");
            this.pcQdDetail.Columns.AddVisible("HJ", "合价");
            this.tlQdItems.Name = "tlQdItems";
            this.tlQdItems.Dock = DockStyle.Fill;
            this.tlQdItems.Columns.AddVisible("BH", "编号");
            this.tlQdItems.Columns.AddVisible("MC", "名称");
            this.tlQdItems.Columns.AddVisible("DW", "单位");
            this.tlQdItems.Columns.AddVisible("SL", "工程量");
            this.tlQdItems.Columns.AddVisible("DJ", "单价");
            this.tlQdItems.Columns.AddVisible("HJ", "合价");
            this.tlQdItems.Columns.AddVisible("ResultType", "核查类型");
            this.Controls.Add(this.tlQdItems);
            this.Controls.Add(this.pcQdDetail);
            this.Controls.Add(this.vGridControl);
            this.Controls.Add(this.tlCatalogs);
            this.Name = "CompareRationDetailsView";
            this.Size = new System.Drawing.Size(900, 560);
            this.ResumeLayout(false);
        }
    }
}
