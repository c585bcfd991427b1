/*
 * Maps a DevExpress tree node back to the project item stored in its Tag.
 */
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 树的行所示的项目
    /// </summary>
    public static class TreeListNodeXmItemExtensions
    {
        /// <summary>
        /// 行（树的节点）所示的项目；不是项目的行为 null
        /// </summary>
        public static XmItem ToXmItem(this TreeListNode row)
        {
            // A null node, or a Tag that is null or not an XmItem, gives null without throwing.
            return row == null ? null : row.Tag as XmItem;
        }
    }
}
