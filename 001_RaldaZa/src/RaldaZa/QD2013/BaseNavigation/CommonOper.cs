/*
 * Builds a DevExpress TreeList from a table and a list of node data. Rows are indexed by sys_Id,
 * and each node datum is placed under its parent by a recursive walk that adds the parents first.
 * Rows that no node datum placed are then appended at the top level.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航窗体共用的填表工具
    /// </summary>
    public static class CommonOper
    {
        /// <summary>
        /// 把库表的行放进树表：树的层次取自节点数据（ID 为行号 sys_Id，ParentID 为上级节点，"-1" 或找不到时为顶层），
        /// 每个节点显示表中行号相同的那一行；表中没有节点数据的行放在顶层
        /// </summary>
        public static void DBTableToTreeList(TreeList treeList, List<TreeNodeData> nodes, DataTable table)
        {
            if (table == null)
                return;
            // Keyed by the sys_Id text; when two rows share an id, only the first is kept.
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            foreach (DataRow row in table.Rows)
            {
                string id = row[TreeColumnName.sys_Id].ToString();
                if (!rows.ContainsKey(id))
                    rows.Add(id, row);
            }
            Dictionary<string, TreeListNode> added = new Dictionary<string, TreeListNode>();
            foreach (TreeNodeData node in nodes ?? new List<TreeNodeData>())
                AddNode(treeList, node, nodes, rows, added);
            foreach (KeyValuePair<string, DataRow> row in rows.Where(p => !added.ContainsKey(p.Key)).ToList())
                added.Add(row.Key, treeList.AppendNode(row.Value, null));
        }

        private static TreeListNode AddNode(TreeList treeList, TreeNodeData node, List<TreeNodeData> nodes, Dictionary<string, DataRow> rows, Dictionary<string, TreeListNode> added)
        {
            TreeListNode done;
            if (added.TryGetValue(node.ID, out done))
                return done;
            DataRow row;
            // A datum with no matching row is not shown, and its children fall back to the top
            // level.
            if (!rows.TryGetValue(node.ID, out row))
                return null;
            TreeListNode parent = null;
            // A parent of "-1", the node's own id, or an id not found in nodes makes the node
            // top-level.
            TreeNodeData parentData = node.ParentID == "-1" || node.ParentID == node.ID ? null : nodes.FirstOrDefault(p => p.ID == node.ParentID);
            if (parentData != null)
            {
                // Null marks the node as in progress so that a parent cycle stops: with A under B
                // and B under A, adding A reaches B, B finds A marked and goes top-level, then A
                // goes under B.
                added[node.ID] = null;
                parent = AddNode(treeList, parentData, nodes, rows, added);
            }
            TreeListNode treeNode = treeList.AppendNode(row, parent);
            added[node.ID] = treeNode;
            return treeNode;
        }
    }
}
