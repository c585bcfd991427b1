/*
 * Form made of tabs, buttons, a label, a link label and a context menu. It has a shared default
 * instance, an ini config file and an owner form, plus Win32 imports for focus, thread input,
 * messages and double-byte checks.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class FrequentlyUsedChars : Form
    {
        /// <summary>
        /// Created once, when the type is first used, on the thread that first touches it; every
        /// use of Default shares that one window.
        /// </summary>
        private static FrequentlyUsedChars Default = new FrequentlyUsedChars();
		RaldaZa.Framework.Core.Inifile.IniFile ConfigFile;

        /// <summary>
        /// Value 3 is the WM_MOUSEACTIVATE reply that lets a click through without activating the
        /// window.
        /// </summary>
        protected const Int32 MA_NOACTIVATE = 0x0003;
        
        /// <summary>
        /// Null until set.
        /// </summary>
        Form OwnerForm = null;

        private System.ComponentModel.IContainer components;
        private Button button1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private Button button2;
        private Label label1;
        private LinkLabel linkLabel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Panel panel1;

        public FrequentlyUsedChars()
        {
            InitializeComponent();
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr SetActiveWindow(HandleRef hWnd);

        /// <summary>
        /// True when the byte starts a two-byte character in the system's ANSI code page.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool IsDBCSLeadByte(byte testChar);

        [DllImport("kernel32")]
        static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();

        /// <summary>
        /// Joins or separates the input state of two threads; while they are joined, GetFocus can
        /// see the focus in the other thread's windows.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Returns the id of the thread that created the window, and the process id through
        /// ProcessId.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetWindowThreadProcessId(IntPtr Hwnd, out uint ProcessId);
    }
}
