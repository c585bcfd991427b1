/*
 * Wraps a TreeListNode with extra per-node data and equality based on the wrapped node. Wrappers
 * are created freely, and ParentNode makes a new one on each call, so identity is decided by the
 * wrapped node. StaticInfo is stored outside the wrapper, so every wrapper of a node sees the same
 * object.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 树的一个节点，带其所示元素的附加信息（StaticInfo：费用列表、费率数组的；其他元素的记在节点自身）。
    /// 可作 TreeListNode 用。
    /// </summary>
    public class cxTreeListNode
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<TreeListNode, FeeStaticInfo> infos = new System.Runtime.CompilerServices.ConditionalWeakTable<TreeListNode, FeeStaticInfo>();

        public cxTreeListNode(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }

        public cxTreeListNode ParentNode
        {
            // Returns null for a node at root level.
            get { return Node.ParentNode == null ? null : new cxTreeListNode(Node.ParentNode); }
        }

        public int AbsoluteIndex
        {
            get { return Node.AbsoluteIndex; }
        }

        public TreeListNode NextVisibleNode
        {
            get { return Node.NextVisibleNode; }
        }

        public TreeListNode PrevVisibleNode
        {
            get { return Node.PrevVisibleNode; }
        }

        /// <summary>
        /// 节点所示的元素（Tag）
        /// </summary>
        public object GetDisplayElement()
        {
            return Node.Tag;
        }

        /// <summary>
        /// 附加信息：节点示出费用列表时为该列表的，否则记在节点上
        /// </summary>
        public FeeStaticInfo StaticInfo
        {
            get
            {
                // A node showing an FyList uses that list's own StaticInfo; any other node gets
                // one from the weak table, created on first access and kept while the node lives.
                var list = Node.Tag as FyList;
                if (list != null)
                    return list.StaticInfo;
                return infos.GetValue(Node, n => new FeeStaticInfo());
            }
        }

        public static implicit operator TreeListNode(cxTreeListNode node)
        {
            // A null wrapper converts to a null node instead of throwing.
            return ReferenceEquals(node, null) ? null : node.Node;
        }

        public static bool operator ==(cxTreeListNode a, TreeListNode b)
        {
            // A null wrapper is equal to a null node.
            return (ReferenceEquals(a, null) ? null : a.Node) == b;
        }

        public static bool operator !=(cxTreeListNode a, TreeListNode b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var other = obj as cxTreeListNode;
            return other != null ? other.Node == Node : obj as TreeListNode == Node;
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped node, so two wrappers of one node hash alike, matching Equals.
            return Node.GetHashCode();
        }
    }

    /// <summary>
    /// 树的根：全部展开
    /// </summary>
    public class cxTreeListRoot
    {
        private readonly cxTreeList _tree;

        public cxTreeListRoot(cxTreeList tree)
        {
            _tree = tree;
        }

        public void ExpandAll()
        {
            _tree.ExpandAll();
        }
    }
}
