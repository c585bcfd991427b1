using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's category page: the rations (定额) the focused match item was found in; a click on a row
    /// makes the window reload its lists.
    /// </summary>
    public class 材料指引范筹材料控件 : UserControl
    {
        public DataGridView information;
        private JgclMatchItem _matchItem;

        public 材料指引范筹材料控件()
        {
            this.information = new DataGridView { Name = "information", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false };
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "BH", HeaderText = "定额编号", DataPropertyName = "BH" });
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "MC", HeaderText = "定额名称", DataPropertyName = "MC", Width = 160 });
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "DW", HeaderText = "单位", DataPropertyName = "DW" });
            this.information.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.Controls.Add(this.information);
        }

        public void RefreshData(JgclMatchItem matchItem)
        {
            this._matchItem = matchItem;
            this.RefreshData();
        }

        public void RefreshData()
        {
            this.information.DataSource = this._matchItem == null ? null : this._matchItem.Rations.ToList();
        }

        /// <summary>
        /// A click on a row (or the window's call after a replacement) puts the row first in the selection.
        /// </summary>
        public void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < this.information.Rows.Count)
            {
                this.information.CurrentCell = this.information.Rows[e.RowIndex].Cells[0];
            }
        }
    }
}
