using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征树: one top-level branch node per kind of content, under it the item's feature group, then the
    /// features, each under the row of the feature its ParentGC names (branch and group rows have a TzKey in Tag); the rows carry the work item in their XMBH cell,
    /// and each feature row carries its XmTzItem in Tag.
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
        /// 显示项目的工作特征; a null item leaves no row, an item without features only the branch and group rows
        /// </summary>
        public void ShowXmItem(XmItem xmItem)
        {
            this.BeginUpdate();
            try
            {
                this.Nodes.Clear();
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
                branch.Expanded = group.Expanded = true;
            }
            finally
            {
                this.EndUpdate();
            }
        }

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
