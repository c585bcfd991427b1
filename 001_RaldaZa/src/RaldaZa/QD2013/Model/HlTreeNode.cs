using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A node of a price or fee tree: an item with its price when the tree was built, or a catalog
    /// (Tag); its composition's or sub-catalogs' nodes under it.
    /// </summary>
    public class HlTreeNode : System.Windows.Forms.TreeNode
    {
        public HlTreeNode(string text)
            : base(text)
        {
        }

        public HlTreeNode(HLItem item)
            : base(item.MC)
        {
            Item = item;
            Tag = item;
            Dj = item.DJ;
        }

        public HLItem Item { get; private set; }

        public double Dj { get; set; }

        /// <summary>
        /// How the node was chosen.
        /// </summary>
        public HlNodeState NodeState { get; set; }

        /// <summary>
        /// The node this one is linked under besides its tree parent (null when none).
        /// </summary>
        public System.Windows.Forms.TreeNode HlParent { get; set; }

        /// <summary>
        /// The filters the tree's nodes are taken by, with each one's setting.
        /// </summary>
        public Dictionary<HlNodeFilter, object> HlNodeFilterList { get; set; }
    }

    public enum HlNodeState
    {
        未选,
        选中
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
