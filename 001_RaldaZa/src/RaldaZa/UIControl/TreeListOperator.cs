/*
 * Wraps a cxTreeList's selection, so callers can read it, clear it and add nodes to it; it also
 * inserts a new node in front of a given one.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 树的一次操作所针对的节点：树的选中节点（cxTreeList.Operator）
    /// </summary>
    public class TreeListOperator
    {
        private readonly cxTreeList _treeList;

        public TreeListOperator(cxTreeList treeList)
        {
            _treeList = treeList;
        }

        /// <summary>
        /// 选中的节点
        /// </summary>
        public List<TreeListNode> SelectedItems
        {
            // Builds a new list on each read, so changing the returned list does not change the
            // selection.
            get { return _treeList.Selection.Cast<TreeListNode>().ToList(); }
        }

        /// <summary>
        /// 清除选中
        /// </summary>
        public void Clear()
        {
            _treeList.Selection.Clear();
        }

        /// <summary>
        /// 选中该节点
        /// </summary>
        public void AddSelectedNode(TreeListNode node)
        {
            // Null nodes and nodes already selected are ignored, so a node is never added twice.
            if (node != null && !_treeList.Selection.Contains(node))
                _treeList.Selection.Add(node);
        }

        /// <summary>
        /// 在 node 之前放一个显示 data 的节点（与 node 同级），返回这个节点
        /// </summary>
        public TreeListNode InsertBefore(cxTreeList tree, TreeListNode node, object data)
        {
            TreeListNode parent = node == null ? null : node.ParentNode;
            // The new node is appended under node's parent, or at root level when node is null. It
            // is then moved to node's index, pushing node one place later; e.g. a node at index 2
            // ends at 3, with the new node at 2.
            TreeListNode newNode = tree.AppendNode(data, parent);
            // Tag holds data so that GetItem returns it for the new node.
            newNode.Tag = data;
            if (node != null)
                tree.SetNodeIndex(newNode, node.Index);
            return newNode;
        }
    }
}
