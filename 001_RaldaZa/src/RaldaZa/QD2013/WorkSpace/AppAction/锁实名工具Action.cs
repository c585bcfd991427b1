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
        /// Starts the lock's real-name tool (锁实名工具.exe beside the program) and brings its
        /// window to the front. The tool registers the holder of the lock: without the lock it
        /// does not start.
        /// </summary>
        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            if (!RaldaZa.QD2013.QDLock.LockUse.Instance.CheckAvailable())
            {
                MessageBox.Show(appWorkspace.AsForm(), "未检测到加密锁，不能使用锁实名工具。", "锁实名工具");
                return;
            }
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "锁实名工具.exe"));
            if (process != null && process.WaitForInputIdle(5000))
            {
                ShowWindow(process.MainWindowHandle, 9);
                SetForegroundWindow(process.MainWindowHandle);
            }
        }

       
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
