using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An item's node in the price tree: the item, its price when the tree was built, and its
    /// composition's nodes.
    /// </summary>
    public class HlTreeNode
    {
        private readonly List<HlTreeNode> _nodes = new List<HlTreeNode>();

        public HlTreeNode(HLItem item)
        {
            Item = item;
            Dj = item.DJ;
        }

        public HLItem Item { get; private set; }

        public double Dj { get; set; }

        public List<HlTreeNode> Nodes
        {
            get { return _nodes; }
        }
    }

    /// <summary>
    /// Which items the price tree takes: all, unless Accept is set.
    /// </summary>
    public class HlNodeFilter
    {
        public System.Func<HLItem, bool> Accept { get; set; }

        public bool IsMatch(HLItem item)
        {
            return Accept == null || Accept(item);
        }
    }
}
