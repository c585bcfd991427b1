/*
 * Declares the kernel32 entry points and the memory-status struct the partial Runtime class uses;
 * the struct's field order and widths must match the Win32 layout.
 */
namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Windows calls <see cref="Runtime"/> reads the machine's memory and console through.
    /// </summary>
    public abstract partial class Runtime
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct MEMORYSTATUSEX
        {
            /// <summary>
            /// Must be set to Marshal.SizeOf(typeof(MEMORYSTATUSEX)) before GlobalMemoryStatusEx is
            /// called, which fails otherwise.
            /// </summary>
            public UInt32 dwLength;
            public UInt32 dwMemoryLoad;
            public UInt64 ullTotalPhys;
            public UInt64 ullAvailPhys;
            public UInt64 ullTotalPageFile;
            public UInt64 ullAvailPageFile;
            public UInt64 ullTotalVirtual;
            public UInt64 ullAvailVirtual;
            public UInt64 ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern Boolean GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

        /// <summary>
        /// Returns IntPtr.Zero when the process has no console window.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();
    }
}
