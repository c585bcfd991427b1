/*
 * Groups materials whose name, spec and unit are identical and lists them in a details view.
 * ClHzList must be set before the form loads, because the Load handler reads MatMergeGroups, which
 * builds its groups from ClHzList each time it is read. Each group holds two or more MatMergeItem
 * entries, and every entry starts checked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 材料汇总窗口：列出待合并的材料，名称、规格、单位相同的归为一组；关闭后 MatMergeGroups 为这些组
    /// </summary>
    public class 材料汇总窗口 : Form
    {
        private readonly ListView lvItems;

        public 材料汇总窗口(Form frame)
        {
            this.Owner = frame;
            this.Text = "材料汇总";
            this.StartPosition = FormStartPosition.CenterParent;
            this.lvItems = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
            this.lvItems.Columns.Add("名称", 160);
            this.lvItems.Columns.Add("规格", 120);
            this.lvItems.Columns.Add("单位", 60);
            this.Controls.Add(this.lvItems);
            // Rows are filled on Load rather than in the constructor, so ClHzList can be assigned
            // after construction and before Show.
            this.Load += delegate
            {
                foreach (MatMergeGroup group in this.MatMergeGroups)
                {
                    foreach (MatMergeItem row in group.Items)
                    {
                        // Each row takes MC, GG and DW in that order, matching the three columns
                        // added above.
                        this.lvItems.Items.Add(new ListViewItem(new[] { row.Item.MC, row.Item.GG, row.Item.DW }));
                    }
                }
            };
        }

        public IEnumerable<ClHzItem> ClHzList { get; set; }

        /// <summary>
        /// 名称、规格、单位相同且不止一项的材料组
        /// </summary>
        public List<MatMergeGroup> MatMergeGroups
        {
            get
            {
                // The list is rebuilt on every read, so changes made to IsChecked on returned
                // items are not kept for the next read.
                var groups = new List<MatMergeGroup>();
                // A null ClHzList gives an empty list and therefore an empty view.
                if (this.ClHzList == null) return groups;
                // The key compares MC, GG and DW by string equality, so "钢筋", "Φ12", "t" appearing
                // three times becomes one group of three, and a single occurrence is dropped.
                foreach (var items in this.ClHzList.GroupBy(p => new { p.MC, p.GG, p.DW }).Where(g => g.Count() > 1))
                {
                    var group = new MatMergeGroup();
                    group.Items.AddRange(items.Select(p => new MatMergeItem { Item = p, IsChecked = true }));
                    groups.Add(group);
                }
                return groups;
            }
        }
    }
}
