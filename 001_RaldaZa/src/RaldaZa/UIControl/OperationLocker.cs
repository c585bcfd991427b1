/*
 * Brackets a batch of tree changes: the constructor calls BeginUpdate and Dispose calls EndUpdate,
 * so it is meant for a using block. RaiseOperaionFinishedEvent must be called before Dispose,
 * because Dispose clears the tree reference it uses.
 */
using System;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 一次树操作的锁：创建时树停止重绘(BeginUpdate)，释放时恢复(EndUpdate)；
    /// 操作完成时调用 RaiseOperaionFinishedEvent：树所在的视图重新显示数据，并通知 OperationFinished 的订阅者
    /// </summary>
    public class OperationLocker : IDisposable
    {
        private cxTreeList _treeList;

        public OperationLocker(cxTreeList treeList)
        {
            _treeList = treeList;
            _treeList.BeginUpdate();
        }

        /// <summary>
        /// 操作完成
        /// </summary>
        public event EventHandler OperationFinished;

        public void RaiseOperaionFinishedEvent()
        {
            // Only a hosting form that implements IBaseExpansionView is notified; subscribers then
            // receive the tree as sender.
            var view = _treeList.FindForm() as RaldaZa.QD2013.IBaseExpansionView;
            if (view != null)
                view.Notify(RaldaZa.QD2013.ViewNotifyState.RefreshData);
            if (OperationFinished != null)
                OperationFinished(_treeList, EventArgs.Empty);
        }

        /// <summary>
        /// 只恢复一次
        /// </summary>
        public void Dispose()
        {
            if (_treeList == null)
                return;
            _treeList.EndUpdate();
            // Clearing the field makes a second Dispose a no-op, so EndUpdate runs at most once
            // for the single BeginUpdate.
            _treeList = null;
        }
    }
}
