/*
 * Thin wrappers that bracket batch edits of the tree; each BeginUpdate call is meant to be paired
 * with an EndUpdate.
 */
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 成批修改工作特征树时暂停、恢复树的重绘
    /// </summary>
    public static class SetMemento
    {
        public static void BeginUpdate(cxTreeList treeList)
        {
            treeList.BeginUpdate();
        }

        public static void EndUpdate(cxTreeList treeList)
        {
            treeList.EndUpdate();
        }
    }
}
