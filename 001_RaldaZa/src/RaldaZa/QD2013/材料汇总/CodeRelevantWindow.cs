/*
 * A fixed-size dialog that lists, for each selected summary item in the material tree, the items
 * (XmItem) its consumption lines sit under. The constructor builds the ListView, then resolves
 * each node to a ClHzItem. From every line it climbs to the parent item and adds one row per
 * distinct pair. The same pairs are kept in RelevantItems in display order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 查询相关子目：列出材料树中选中的汇总项，其每条消耗量所在的子目（同一材料的同一子目只列一次）
    /// </summary>
    public class CodeRelevantWindow : Form
    {
        private readonly ListView lvItems;
        private readonly List<KeyValuePair<ClHzItem, XmItem>> _relevantItems = new List<KeyValuePair<ClHzItem, XmItem>>();

        /// <param name="nodes">材料树中选中的节点；不是汇总项的节点略过</param>
        public CodeRelevantWindow(List<TreeListNode> nodes)
        {
            this.lvItems = new ListView();
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.FullRowSelect = true;
            this.lvItems.GridLines = true;
            this.lvItems.Columns.Add("材料编码", 100);
            this.lvItems.Columns.Add("材料名称", 140);
            this.lvItems.Columns.Add("子目编码", 120);
            this.lvItems.Columns.Add("子目名称", 220);
            this.Controls.Add(this.lvItems);
            this.Text = "查询相关子目";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(600, 400);

            foreach (TreeListNode node in nodes)
            {
                cxTreeList treeList = node.TreeList as cxTreeList;
                // For a cxTreeList the data comes from GetDataItem. For any other tree the node's
                // Tag is used, falling back to DataRecord when Tag is null. Data that is not a
                // ClHzItem is skipped.
                ClHzItem clHzItem = (treeList == null ? node.Tag ?? node.DataRecord : treeList.GetDataItem(node)) as ClHzItem;
                if (clHzItem == null)
                {
                    continue;
                }
                foreach (HLItem hlItem in clHzItem.hlItems)
                {
                    // The item the line sits under (what GetXmItem returns once it has found the line
                    // in the document by its keys).
                    XmItem xmItem = hlItem.ReversalParent<XmItem>(false);
                    var pair = new KeyValuePair<ClHzItem, XmItem>(clHzItem, xmItem);
                    // KeyValuePair equality compares both parts. Two lines of one material under
                    // the same item give one row, while the same item under another material gets
                    // its own row. Lines with no XmItem ancestor are skipped. Contains scans the
                    // whole list each time.
                    if (xmItem == null || _relevantItems.Contains(pair))
                    {
                        continue;
                    }
                    _relevantItems.Add(pair);
                    this.lvItems.Items.Add(new ListViewItem(new[] { clHzItem.BH, clHzItem.MC, xmItem.BH, xmItem.MC }));
                }
            }
        }

        /// <summary>
        /// 列出的行：材料汇总项与用到它的子目
        /// </summary>
        public List<KeyValuePair<ClHzItem, XmItem>> RelevantItems
        {
            // The live list is returned, not a copy, and changing it does not change the ListView.
            get { return _relevantItems; }
        }
    }
}
