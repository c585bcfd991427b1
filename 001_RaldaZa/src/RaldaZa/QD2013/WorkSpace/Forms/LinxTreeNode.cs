using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// A tree node of a catalog tree: the catalog's id, its parent's id and the kind of node (0 分部).
    /// </summary>
    public class LinxTreeNode : TreeNode
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int TypeIndex { get; set; }
    }
}
