using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Controls
{
    /// <summary>
    /// A tree of check boxes whose branch follows its nodes: checking a node checks the nodes under it,
    /// and a node whose children are all checked is checked too. NodeStateChanged tells of each node
    /// whose check the user or the code changed.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        private bool _updating;

        /// <summary>
        /// Raised once for each node whose check changed, after the nodes under and over it follow.
        /// </summary>
        public event TreeViewEventHandler NodeStateChanged;

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (_updating)
            {
                NodeStateChanged?.Invoke(this, e);
                return;
            }
            _updating = true;
            try
            {
                NodeStateChanged?.Invoke(this, e);
                CheckChildren(e.Node, e.Node.Checked);
                for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
                {
                    bool all = true;
                    foreach (TreeNode child in parent.Nodes)
                        all &= child.Checked;
                    if (parent.Checked != all)
                        parent.Checked = all;
                }
            }
            finally
            {
                _updating = false;
            }
        }

        private static void CheckChildren(TreeNode node, bool check)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Checked != check)
                    child.Checked = check;
                CheckChildren(child, check);
            }
        }
    }
}
