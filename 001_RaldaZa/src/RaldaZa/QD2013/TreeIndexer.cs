using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// index is never reset, so reusing an instance adds to the earlier count.
    /// </summary>
    public class TreeIndexer
    {
        int index = 0;
        bool found = false;
        public int GetIndexAll(TreeNodeCollection node, TreeNode current)
        {
            // Each node up to current (current included) whose column-2 cell is '0' adds one, and
            // reaching current adds one more; the walk stops there.
            found = false;
            if ('0' == Framework.Static_G1.AnGetCellValue(current, 2))
            {
                ++index;
            }
            foreach (TreeNode nd in node)
            {
                GetIndex(nd, current);
                if (found) break;
            }
            return index;
        }

        public int GetIndex(TreeNode node, TreeNode current)
        {
            if (node != current && '0' == Framework.Static_G1.AnGetCellValue(node, 2))
            {
                ++index;
            }
            // Reaching current ends the walk: no node after it is counted.
            if (node == current)
            {
                found = true;
                ++index;
                return index;
            }
            if (node.GetNodeCount(false) != 0)
            {
                foreach (TreeNode nd in node.Nodes)
                {
                    GetIndex(nd, current);
                    if (found) break;
                }
            }
            return index;
        }
    }
}
