/*
 * Exposes two Win32 user32 functions through P/Invoke. FindWindow gets a top-level window handle
 * by class name or title. SetWindowPos moves, sizes or reorders a window by its handle.
 */
namespace RaldaZa.QD2013.QdViewShare.组合信息价
{
    using System;
    using System.Runtime.InteropServices;

    public class AvgXxjHelper
    {
        /// <summary>
        /// FindWindow returns IntPtr.Zero when no window matches, so check the handle before
        /// passing it to SetWindowPos.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint="SetWindowPos", CharSet=CharSet.Auto)]
        public static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int Width, int Height, int flags);
    }
}
