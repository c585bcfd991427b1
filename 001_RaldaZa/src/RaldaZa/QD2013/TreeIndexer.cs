using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// index is never reset, so reusing an instance adds to the earlier count.
    /// </summary>
    public class TreeIndexer
    {
        int index = 0;
        public int GetIndexAll(TreeNodeCollection node, TreeNode current)
        {
            // Each node whose column-2 cell is '0' adds one, and reaching current adds one more.
            if ('0' == Framework.Static_G1.AnGetCellValue(current, 2))
            {
                ++index;
            }
            foreach (TreeNode nd in node)
            {
                GetIndex(nd, current);
            }
            return index;
        }

        public int GetIndex(TreeNode node, TreeNode current)
        {
            if (node != current && '0' == Framework.Static_G1.AnGetCellValue(node, 2))
            {
                ++index;
            }
            // Returns from recursive calls are ignored. The walk goes on past current and skips
            // only current's own children.
            if (node == current)
            {
                ++index;
                return index;
            }
            if (node.GetNodeCount(false) != 0)
            {
                foreach (TreeNode nd in node.Nodes)
                {
                    GetIndex(nd, current);
                }
            }
            return index;
        }
    }
}
