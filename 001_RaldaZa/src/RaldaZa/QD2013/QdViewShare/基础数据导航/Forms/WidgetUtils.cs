using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Walks of window controls.
    /// </summary>
    public static class WidgetUtils
    {
        /// <summary>
        /// Runs action on the node and then on every node under it, parents before children.
        /// </summary>
        public static void Travel(TreeNode node, Action<TreeNode> action)
        {
            action(node);
            foreach (TreeNode child in node.Nodes)
            {
                Travel(child, action);
            }
        }
    }
}
