/*
 * Declares kernel32.dll entry points through P/Invoke: _lopen opens a file by path and CloseHandle
 * releases a Win32 handle, beside a public static InvalidHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeMethods
{
    internal static class NativeFileMethods
    {
        /// <summary>
        /// 句柄
        /// </summary>
        public static IntPtr InvalidHandle;
        /// <summary>
        /// With no CharSet given, path is marshalled as an ANSI string, so characters outside the
        /// system code page can't reach the call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "_lopen")]
        public static extern IntPtr _lopen(string path, int reserved);
        /// <summary>
        /// 关闭
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr hObject);
    }
}
