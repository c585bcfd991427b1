/*
 * Carries one tree list node to handlers; the node is set at construction and cannot be replaced
 * afterwards.
 */
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 取值、设值事件所指的节点
    /// </summary>
    public class NodeValueNode
    {
        public NodeValueNode(TreeListNode node)
        {
            this.OriginalNode = node;
        }

        public TreeListNode OriginalNode { get; private set; }
    }
}
