/*
 * Shows every summary item with category "机" from a ClhzDataModel in a grid where only the price
 * column is editable. Setting DataContext rebuilds both the machines list and the grid rows in the
 * same order. Import relies on that order: row i is written back to machines[i]. Import copies
 * each changed price onto the item and all its hlItems, then asks the model to refresh its data
 * source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.材料汇总;

namespace RaldaZa.QD2013.CommonViews.WindowHost
{
    /// <summary>
    /// 机械与配套材料一体化表格：材料汇总页的机械（类别 机）列于表中（gridMachines），单价可批量修改；
    /// 导入（btnImport）把改过的单价写入汇总项与其汇总的消耗量，再重新显示材料树。DataContext 为页面的数据（ClhzDataModel）
    /// </summary>
    public class MachineMaterialView : UserControl
    {
        private readonly DataGridView gridMachines;
        private readonly Button btnImport;
        private object dataContext;
        /// <summary>
        /// Starts empty, so an Import before any DataContext is set loops zero times.
        /// </summary>
        private List<ClHzItem> machines = new List<ClHzItem>();

        public MachineMaterialView()
        {
            // AllowUserToAddRows is off, so the grid has no extra new-entry row and its row count
            // matches machines.
            this.gridMachines = new DataGridView { Name = "gridMachines", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            this.gridMachines.Columns.Add(new DataGridViewTextBoxColumn { Name = "BH", HeaderText = "编码", ReadOnly = true });
            this.gridMachines.Columns.Add(new DataGridViewTextBoxColumn { Name = "MC", HeaderText = "名称", ReadOnly = true });
            this.gridMachines.Columns.Add(new DataGridViewTextBoxColumn { Name = "GG", HeaderText = "规格", ReadOnly = true });
            this.gridMachines.Columns.Add(new DataGridViewTextBoxColumn { Name = "DW", HeaderText = "单位", ReadOnly = true });
            this.gridMachines.Columns.Add(new DataGridViewTextBoxColumn { Name = "DJ", HeaderText = "单价" });
            var pnlButtons = new Panel { Name = "pnlButtons", Dock = DockStyle.Bottom, Height = 36 };
            this.btnImport = new Button { Name = "btnImport", Text = "导入", Location = new Point(8, 6) };
            this.btnImport.Click += (sender, e) => this.Import();
            pnlButtons.Controls.Add(this.btnImport);
            // The Fill grid is added before the bottom panel, so docking lays out the panel first
            // and the grid takes the space above it.
            this.Controls.Add(this.gridMachines);
            this.Controls.Add(pnlButtons);
            this.Size = new Size(520, 320);
        }

        /// <summary>
        /// 页面的数据；设定时列出其机械
        /// </summary>
        public object DataContext
        {
            get { return this.dataContext; }
            set
            {
                this.dataContext = value;
                var model = value as ClhzDataModel;
                // Any value that is not a ClhzDataModel, including null, leaves the list and the
                // grid empty.
                this.machines = model == null ? new List<ClHzItem>() : model.ListItem.Where(p => p.LB == "机").ToList();
                this.gridMachines.Rows.Clear();
                // Prices are shown in invariant culture, for example 12.5, which matches the
                // invariant parse in Import.
                foreach (var item in this.machines)
                    this.gridMachines.Rows.Add(item.BH, item.MC, item.GG, item.DW, item.DJ.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// 表中改过的单价写入汇总项与其消耗量
        /// </summary>
        private void Import()
        {
            var model = this.dataContext as ClhzDataModel;
            for (int i = 0; i < this.machines.Count; i++)
            {
                double price;
                // A cell that does not parse, such as empty text, keeps the old price.
                if (!double.TryParse(Convert.ToString(this.gridMachines.Rows[i].Cells["DJ"].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                    continue;
                var item = this.machines[i];
                // Unchanged prices are skipped, so untouched items leave their hlItems as they
                // are.
                if (price == item.DJ)
                    continue;
                item.DJ = price;
                // Example: an item at 30 edited to 35 sets its own DJ and the DJ of every hlItems
                // entry to 35.
                item.hlItems.ForEach(p => p.DJ = price);
            }
            // The refresh runs once after all rows, even when nothing changed.
            if (model != null)
                model.UpdateDataSource();
        }
    }
}
