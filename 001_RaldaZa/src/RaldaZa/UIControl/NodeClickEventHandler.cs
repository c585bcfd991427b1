using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa
{
    /// <summary>
    /// A row of a cxTreeList was clicked.
    /// </summary>
    public delegate void NodeClickEventHandler(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e);

    /// <summary>
    /// Adding rows below a row of a tree.
    /// </summary>
    public static class TreeListNodeAddExtensions
    {
        /// <summary>
        /// A new row below node holding values (a value per column); it becomes the focused row when
        /// focus is true.
        /// </summary>
        public static TreeListNode AddNode(this TreeListNode node, object[] values, object focus)
        {
            TreeListNode child = node.TreeList.AppendNode(values, node);
            if (focus is bool && (bool)focus)
                node.TreeList.FocusedNode = child;
            return child;
        }
    }
}
