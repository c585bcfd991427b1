/*
 * Read-only grid view for the 企业数据 pane. Callers set FormData and then call ReloadSource, which
 * rebuilds the grid from scratch. The form is not top level and is filled into its host.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// The view of the 企业数据 pane: for the current bill (CurrentItem) it lists each number of the
    /// sub-number read last with the figures of its entries (FormData), one row an entry.
    /// </summary>
    public class FormQdMemberDB : BaseNavigationViewFrom
    {
        private DataGridView dgvData;
        private DataGridViewTextBoxColumn col编号;
        private DataGridViewTextBoxColumn colCaption;
        private DataGridViewTextBoxColumn col列信息;
        private DataGridViewTextBoxColumn col带导值;
        private DataGridViewTextBoxColumn col采用值;
        private DataGridViewTextBoxColumn col其他值;

        public FormQdMemberDB()
        {
            this.InitializeComponent();
            // A form that is not top level can be placed inside another control. Dock Fill then
            // sizes it to that host.
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
            this.Visible = true;
        }

        public XmItem CurrentItem { get; set; }

        public QdYbhFormInfo FormInfo { get; set; }

        public List<XYBHFormDataMx> FormData { get; set; }

        /// <summary>
        /// Lists FormData again.
        /// </summary>
        public void ReloadSource()
        {
            // Clears the grid first, so reloading never adds rows twice. A null FormData leaves
            // the grid empty.
            this.dgvData.Rows.Clear();
            if (this.FormData == null)
            {
                return;
            }
            // Adds one row for each detail and repeats mx.编号 on every row. For example, two
            // entries with 3 and 0 details give 3 rows.
            foreach (XYBHFormDataMx mx in this.FormData)
            {
                foreach (XYBHFormDataDetail detail in mx.DetailList)
                {
                    this.dgvData.Rows.Add(mx.编号, detail.Caption, detail.列信息, detail.带导值, detail.采用值, detail.其他值);
                }
            }
        }

        private void InitializeComponent()
        {
            this.dgvData = new DataGridView();
            this.col编号 = new DataGridViewTextBoxColumn { Name = "col编号", HeaderText = "编号" };
            this.colCaption = new DataGridViewTextBoxColumn { Name = "colCaption", HeaderText = "项目" };
            this.col列信息 = new DataGridViewTextBoxColumn { Name = "col列信息", HeaderText = "列信息" };
            this.col带导值 = new DataGridViewTextBoxColumn { Name = "col带导值", HeaderText = "带导值" };
            this.col采用值 = new DataGridViewTextBoxColumn { Name = "col采用值", HeaderText = "采用值" };
            this.col其他值 = new DataGridViewTextBoxColumn { Name = "col其他值", HeaderText = "其他值" };
            this.SuspendLayout();
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.Columns.AddRange(new DataGridViewColumn[] { this.col编号, this.colCaption, this.col列信息, this.col带导值, this.col采用值, this.col其他值 });
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.Controls.Add(this.dgvData);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormQdMemberDB";
            this.Text = "企业数据";
            this.ResumeLayout(false);
        }
    }
}
