/*
 * Walks the tree depth-first, parent before children. For every node it appends a cxTreeListNode
 * wrapper and a ColumnInfo holding the node's level and display texts, so entry i of both lists
 * describes the same node.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 按树的显示次序（先父后子）取出各节点及其各可见列的显示文字
    /// </summary>
    public static class GetNodeValueHelper
    {
        public static void RecurNode(List<ColumnInfo> infos, TreeListNodes nodes, List<cxTreeListNode> treeNodes)
        {
            foreach (TreeListNode node in nodes)
            {
                treeNodes.Add(new cxTreeListNode(node));
                ColumnInfo info = new ColumnInfo { Level = node.Level, IsChecked = true };
                // Columns are taken in VisibleIndex order, which is the order seen on screen, not
                // their order in the Columns collection. Every row starts as checked.
                foreach (TreeListColumn column in node.TreeList.VisibleColumns.Cast<TreeListColumn>().OrderBy(c => c.VisibleIndex))
                {
                    info.Values.Add(node.GetDisplayText(column));
                }
                infos.Add(info);
                RecurNode(infos, node.Nodes, treeNodes);
            }
        }
    }
}
