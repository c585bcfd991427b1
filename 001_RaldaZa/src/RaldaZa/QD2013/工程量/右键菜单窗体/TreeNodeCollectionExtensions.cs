using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// Walks of a TreeView's nodes.
    /// </summary>
    public static class TreeNodeCollectionExtensions
    {
        /// <summary>
        /// Calls visit on the child collections of every node first (deepest first), then on the collection itself.
        /// </summary>
        public static void PostorderTraversal(this TreeNodeCollection nodes, Action<TreeNodeCollection> visit)
        {
            foreach (TreeNode node in nodes)
                node.Nodes.PostorderTraversal(visit);
            visit(nodes);
        }
    }
}
