/*
 * Keeps static state for window handling: a flag, a read-only active-window property,
 * smooth-display settings with a per-control integer map, and a mouse hook handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace RaldaZa.Framework.Core
{
    public abstract class WindowManager
    {
        static bool Break = false;

        // 获取当前应用程序是否有活动窗口
        public static bool IsOurAppActive { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        #region 平滑显示窗口
        static float MoveStep = 0.38f;
        static float Alpha = 0.7f;
        static Dictionary<Control, int> GoBackDirs = new Dictionary<Control, int>();
        #endregion


        #region hook
        /// <summary>
        /// IntPtr.Zero marks that no hook handle is held.
        /// </summary>
        static IntPtr mouseHook = IntPtr.Zero;
        #endregion
    }

}
