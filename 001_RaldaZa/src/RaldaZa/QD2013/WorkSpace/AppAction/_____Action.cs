using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 锁实名工具
    /// </summary>
    [CmdAttribute("锁实名工具")]
    public class 锁实名工具Action : AppWorkspaceAction
    {
       
        /// <summary>
        /// Brings a window to the foreground by its handle.
        /// </summary>
        [DllImport("user32.dll ", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// nCmdShow takes a Win32 show-window command code, for example to restore or show the
        /// window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
