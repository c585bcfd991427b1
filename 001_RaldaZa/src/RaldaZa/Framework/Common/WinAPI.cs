/*
 * Declares P/Invoke signatures for user32 and wininet: focus lookup, message posting, reading and
 * writing window longs, key-state polling and connection-state queries, plus the virtual-key codes
 * for Shift and Control.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// WindowsAPI导入
    /// </summary>
    public class WinAPI
    {

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        public static extern IntPtr GetFocus();
        /// <summary>
        /// Queues the message and returns without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, int wParam, int lParam);
        public const int VK_CONTROL = 17;
        public const int VK_SHIFT = 16;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// A negative result, meaning the high bit is set, means the key is down at the moment of
        /// the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Auto)]
        public static extern short GetAsyncKeyState(int nVirtKey);
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        public extern static bool InternetGetConnectedState(out int dwFlag, int dwReserved);
    }

}
