using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Where a handler that hands a tree its rows one by one stands: at a node, or before the first
    /// (ID -1, with the tree's first visible node next).
    /// </summary>
    public class TreeDataSourceNode
    {
        private readonly TreeList _treeList;
        private readonly TreeListNode _node;

        public TreeDataSourceNode(TreeList treeList, TreeListNode node)
        {
            _treeList = treeList;
            _node = node;
        }

        public int ID { get { return _node == null ? -1 : _node.Id; } }

        public TreeListNode FirstVisibleChildNode
        {
            get
            {
                if (_node != null) return _node.Expanded ? _node.FirstNode : null;
                return _treeList == null ? null : _treeList.Nodes.FirstNode;
            }
        }

        public TreeListNode NextVisibleNode { get { return _node == null ? FirstVisibleChildNode : _node.NextVisibleNode; } }
    }
}
