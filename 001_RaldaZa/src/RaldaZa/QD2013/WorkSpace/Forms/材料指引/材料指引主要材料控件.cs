using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's main-material page: a tab page whose grid lists the main materials (lines of LB 主) of the
    /// rations a focused match item was found in; the window's 替换主材 takes the grid's current row.
    /// </summary>
    public class 材料指引主要材料控件 : TabPage
    {
        public DataGridView information;

        public 材料指引主要材料控件()
        {
            this.Text = "主要材料";
            this.information = new DataGridViewPlus { Name = "information", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false };
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "BH", HeaderText = "编号", DataPropertyName = "BH" });
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "MC", HeaderText = "名称", DataPropertyName = "MC", Width = 160 });
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "DW", HeaderText = "单位", DataPropertyName = "DW" });
            this.information.Columns.Add(new DataGridViewTextBoxColumn { Name = "DJ", HeaderText = "单价", DataPropertyName = "DJ" });
            this.Controls.Add(this.information);
        }

        /// <summary>
        /// Lists the main materials of the project's rations, one row per code, for the match item.
        /// </summary>
        public void RefreshData(JgclMatchItem matchItem)
        {
            this.information.DataSource = matchItem == null ? null : matchItem.MainMaterials.ToList();
        }

        /// <summary>
        /// Drops the category's matching remarks kept for the workspace (none are kept, so nothing to clear).
        /// </summary>
        public static void ClearWtLb(string type, IDocumentWorkspace workspace)
        {
        }
    }
}
