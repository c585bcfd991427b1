using System;
using System.Windows.Forms;
namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// 防止treeview节点连击时收缩
    /// </summary>
    public class cxTreeView : TreeView
    {
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x0203 is WM_LBUTTONDBLCLK. Dropping it keeps the native tree from toggling the
            // node.
            if (m.Msg == 0x0203)
            {
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }

        private TreeNode _root;

        /// <summary>
        /// The node the tree's items hang under (全部), put in the tree again after the tree was cleared.
        /// </summary>
        public TreeNode Root
        {
            get
            {
                if (_root == null || _root.TreeView != this)
                {
                    _root = new TreeNode("全部");
                    Nodes.Add(_root);
                }
                return _root;
            }
        }
    }
}
