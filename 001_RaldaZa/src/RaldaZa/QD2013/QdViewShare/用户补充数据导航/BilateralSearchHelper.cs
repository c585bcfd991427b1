/*
 * Searches a WinForms tree for the first node whose Tag is a T that match accepts, going depth
 * first so a node is tested before its children.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 树的查找
    /// </summary>
    public static class BilateralSearchHelper
    {
        /// <summary>
        /// 第一个 Tag 为 T 且相符的节点（deep 时也查各级子节点），没有为 null
        /// </summary>
        public static TreeNode FindTvItem<T>(TreeNodeCollection nodes, Func<T, bool> match, Func<TreeNode, TreeNodeCollection> children, bool deep) where T : class
        {
            foreach (TreeNode node in nodes)
            {
                T tag = node.Tag as T;
                if (tag != null && match(tag))
                    return node;
                // Children come from the children delegate and are searched even when this node's
                // Tag is not a T. With deep false, only the given level is tested.
                if (deep)
                {
                    TreeNode found = FindTvItem(children(node), match, children, true);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
