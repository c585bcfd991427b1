using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// The screen's scale against 96 dots per inch (1 at 96, 1.5 at 144).
    /// </summary>
    public static class DpiHelper
    {
        public static float ScaleFactor
        {
            get
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    return g.DpiX / 96f;
            }
        }
    }

    public static class SystemUtils
    {
        public static class DpiDetector
        {
            /// <summary>
            /// The width of the system's vertical scroll bar.
            /// </summary>
            public static int GetSystemScrollBarWidth()
            {
                return SystemInformation.VerticalScrollBarWidth;
            }
        }
    }

    /// <summary>
    /// Shows the given cursor over the control until disposed, then the one it had.
    /// </summary>
    public sealed class RedrawWaitCursor : IDisposable
    {
        private readonly Control _control;
        private readonly Cursor _old;

        public RedrawWaitCursor(Control control, Cursor cursor)
        {
            _control = control;
            _old = control.Cursor;
            control.Cursor = cursor;
        }

        public void Dispose()
        {
            _control.Cursor = _old;
        }
    }

    public static class MsgHelper
    {
        /// <summary>
        /// Asks the user (yes or no); true for yes.
        /// </summary>
        public static bool Confirm(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
