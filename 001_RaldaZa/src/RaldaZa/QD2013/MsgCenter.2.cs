/*
 * Declares the user32 imports FindWindow and SendMessage and a struct laid out like the Win32
 * COPYDATASTRUCT, for passing text to another window by handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013
{
    public class MsgCenter
    {
        [DllImport("user32.dll", EntryPoint="FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint="SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

        private struct CopyDataStruct
        {
            public IntPtr DataValue;
            public int DataLength;
            /// <summary>
            /// LPStr marshals DataText as a null-terminated ANSI string for the receiving window.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string DataText;
        }
    }
}
