/*
 * Runs a piece of work while a wait window with a fixed prompt and the given caption is shown,
 * passing the window to the work as sender so the work can change it.
 */
using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 界面帮助
    /// </summary>
    public static class GuiHelper
    {
        public static class ShowDialog
        {
            /// <summary>
            /// 显示等待窗口（标题 caption）并在其中执行 work：work 的 sender 为等待窗口（IWaitDialogChanger），
            /// 执行完后窗口关闭
            /// </summary>
            public static void ShowWaitWindow(string caption, EventHandler work)
            {
                using (var wait = new WaitDialogChanger("请稍候...", caption))
                {
                    try
                    {
                        work(wait, EventArgs.Empty);
                    }
                    finally
                    {
                        // Close is called even when work throws, and the exception then continues
                        // to the caller after the using block disposes the window.
                        wait.Close();
                    }
                }
            }
        }
    }
}
