using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征树: one top-level branch node per kind of content, under it the item's feature group, then the
    /// features, each under the row of the feature its ParentGC names (branch and group rows have a TzKey in Tag); the rows carry the work item in their XMBH cell,
    /// and each feature row carries its XmTzItem in Tag. The group ends with the page's 待分配工作特征 row (工作特征.删除 looks
    /// for it there) unless the item has a feature of that type of its own.
    /// </summary>
    public class WorkfeaturesTreelst : cxTreeList
    {
        /// <summary>
        /// 树的分支
        /// </summary>
        public enum TreeBranch
        {
            工作特征
        }

        /// <summary>
        /// 树的列
        /// </summary>
        public enum CoulmsValue
        {
            /// <summary>行所属的项目</summary>
            XMBH
        }

        /// <summary>
        /// Columns: the work item (hidden), the feature name and its value.
        /// </summary>
        public WorkfeaturesTreelst()
        {
            this.Columns.AddField(CoulmsValue.XMBH.ToString()).Visible = false;
            this.Columns.AddVisible("MC", "特征");
            this.Columns.AddVisible("Value", "特征值");
        }

        /// <summary>
        /// 显示项目的工作特征; a null item leaves no row, an item without features only the branch, group and 待分配工作特征 rows
        /// </summary>
        public void ShowXmItem(XmItem xmItem)
        {
            this.BeginUpdate();
            try
            {
                this.Nodes.Clear();
                this.ToBeAllocated = null;
                if (xmItem == null)
                    return;
                TreeListNode branch = this.AppendNode(new object[] { xmItem, TreeBranch.工作特征.ToString(), null }, null, new TzKey(TreeBranch.工作特征, xmItem));
                TreeListNode group = this.AppendNode(new object[] { xmItem, xmItem.MC, null }, branch, new TzKey(TreeBranch.工作特征, xmItem));
                if (xmItem.XmTz != null && xmItem.XmTz.XmTzItems != null)
                {
                    foreach (XmTzItem item in xmItem.XmTz.XmTzItems)
                    {
                        // A feature whose ParentGC names another one's GC (as GetGcTzStr reads them) hangs under its row.
                        XmTzItem parent = xmItem.XmTz.XmTzItems.FirstOrDefault(p => p != item && p.GC.Key != null && p.GC.Key == item.ParentGC.Key);
                        this.AppendNode(new object[] { xmItem, item.MC, item.Value }, this.FindNodeByTag(parent) ?? group, item);
                    }
                }
                if (!group.Nodes.Cast<TreeListNode>().Any(node => node.Tag is XmTzItem && ((XmTzItem)node.Tag).Type == XmTzItemType.待分配工作特征.ToString()))
                {
                    // The page's own row holds no feature of the item; its data value (数据值) is what 工作特征.增加 allocates into.
                    this.ToBeAllocated = new XmTzItem { MC = XmTzItemType.待分配工作特征.ToString(), Type = XmTzItemType.待分配工作特征.ToString(), Text = XmTzItemType.数据值.ToString() };
                    this.AppendNode(new object[] { xmItem, this.ToBeAllocated.MC, null }, group, this.ToBeAllocated);
                }
                branch.Expanded = group.Expanded = true;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// The page's own 待分配工作特征 row's feature (of no item) last laid out
        /// </summary>
        public XmTzItem ToBeAllocated { get; private set; }

        /// <summary>
        /// 分支的节点, null when the branch is not shown
        /// </summary>
        public TreeListNode GetBranchNode(TreeBranch branch)
        {
            foreach (TreeListNode node in this.Nodes)
            {
                if (node.Tag is TzKey && ((TzKey)node.Tag).Branch == branch)
                    return node;
            }
            return null;
        }
    }
}
