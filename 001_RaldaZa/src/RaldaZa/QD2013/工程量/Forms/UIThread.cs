using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// A stretch of work on the window thread: the wait cursor is put back to the default while it lasts (a
    /// message shown in it is not hidden behind a wait cursor), and the cursor it found is put back at its end.
    /// </summary>
    public sealed class UIThread : IDisposable
    {
        private readonly Cursor _cursor;

        public UIThread()
        {
            _cursor = Cursor.Current;
            Cursor.Current = Cursors.Default;
        }

        public void Dispose()
        {
            Cursor.Current = _cursor;
        }
    }
}
