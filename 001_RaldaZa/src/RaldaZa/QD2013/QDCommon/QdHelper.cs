/*
 * Expands every node that has children in a DevExpress tree list, recursing to all depths.
 */
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 清单树的显示
    /// </summary>
    public static class QdHelper
    {
        /// <summary>
        /// 把清单树各级的节点都展开显示
        /// </summary>
        public static void float2tln(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    node.Expanded = true;
                    // Recursion enters only nodes with children, so leaves are never touched.
                    float2tln(node.Nodes);
                }
            }
        }
    }
}
