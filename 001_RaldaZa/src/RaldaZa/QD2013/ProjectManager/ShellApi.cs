/*
 * Declares the Win32 shell32 SHFileOperation call and its SHFILEOPSTRUCT argument, so managed code
 * can copy, move, rename or delete files through the Windows shell.
 */
using System;
using System.Runtime.InteropServices;


namespace RaldaZa.QD2013.ProjectManager
{
	public class ShellApi
	{
		[StructLayout( LayoutKind.Sequential, Pack = 2, CharSet=CharSet.Unicode)]
            public struct SHFILEOPSTRUCT
            {
                public IntPtr hwnd;
                public uint wFunc;
                /// <summary>
                /// pFrom and pTo must point to unmanaged, double-null-terminated path lists, which
                /// the caller allocates and frees around the call.
                /// </summary>
                public IntPtr pFrom;
                public IntPtr pTo;
                public ushort fFlags;
                public int fAnyOperationsAborted;
                public IntPtr hNameMappings;
                [MarshalAs(UnmanagedType.LPWStr)]
                public string lpszProgressTitle;
            }


            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);
	}
}
