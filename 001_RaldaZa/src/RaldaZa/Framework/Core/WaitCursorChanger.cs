/*
 * Shows the wait cursor for as long as an instance lives. The constructor remembers Cursor.Current
 * and switches to the wait cursor, and Dispose puts the remembered cursor back, so a using block
 * restores it even when its body throws.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 改变鼠标指针类
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "BUG")]
    public sealed class WaitCursorChanger : IDisposable
    {
        /// <summary>
        /// Captured once in the constructor; every Dispose restores this same cursor.
        /// </summary>
        Cursor oldCursor;

        public WaitCursorChanger()
        {
            this.oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called only from Dispose with true, since the class has no finalizer, so the restore
        /// branch always runs.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cursor.Current = this.oldCursor;
            }
        }
    }
}
