/*
 * Declares a wait dialog helper that holds a WaitForm22 and a cancellation source, and releases
 * the source only once.
 */
using RaldaZa.Framework.Core.WinForm.WaitForm;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    [ComVisible(false)]
    public class Wait22 : IWaitDialogChanger2, IDisposable
    {
        #region 私有字段

        private WaitForm22 _loadingForm22;

        private CancellationTokenSource _cancellation;

        private bool _disposed;

        #endregion 私有字段

        #region 公共方法

        public void Dispose()
        {
            // Repeated Dispose calls return here, so the token source is disposed at most once.
            if (_disposed)
                return;
            _disposed = true;
            if (_cancellation != null)
                _cancellation.Dispose();
        }

        #endregion 公共方法
    }
}
