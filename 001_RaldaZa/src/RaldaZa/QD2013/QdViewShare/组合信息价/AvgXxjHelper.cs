/*
 * Exposes two Win32 window functions from user32.dll as public static P/Invoke methods. FindWindow
 * looks up a top-level window by class and title, and SetWindowPos moves, sizes or reorders a
 * window by handle.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.组合信息价
{
    public class AvgXxjHelper
    {

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
        public static extern int SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int Width, int Height, int flags);


        public static void RunXxjFrm(string name = "-pjj")
        {
        }

    }
}
