/*
 * Calls SHFileOperation in the Windows shell32.dll with Unicode strings. The caller fills an
 * SHFILEOPSTRUCT and passes it by ref. pFrom and pTo are raw pointers, so the caller must allocate
 * and free the unmanaged path buffers, which the API reads as double-null-terminated lists.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013.ProjectManager
{
    public class ShellApi
    {
        [DllImport("shell32.dll", EntryPoint = "SHFileOperation", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public IntPtr pFrom;
            public IntPtr pTo;
            public ushort fFlags;
            public int fAnyOperationsAborted;
            public IntPtr hNameMappings;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszProgressTitle;

            private static object state;
        }
    }
}
