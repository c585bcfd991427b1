using System;
using DevExpress.XtraTreeList;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Holds a tree's drawing while it is refilled: BeginUpdate now, EndUpdate on Dispose.
    /// </summary>
    public class TreeListNodeFrozener : IDisposable
    {
        private readonly TreeList _treeList;

        public TreeListNodeFrozener(TreeList treeList)
        {
            _treeList = treeList;
            _treeList.BeginUpdate();
        }

        public void Dispose()
        {
            _treeList.EndUpdate();
        }
    }
}
