using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Drawing;
using RaldaZa.Framework.Core.Inifile;


namespace RaldaZa.QD2013.WorkSpace.Forms
{
	/// <summary>
	/// FrequentlyUsedChars
	/// </summary>
	public partial class FrequentlyUsedChars : System.Windows.Forms.Form
	{
		private IniFile _iniFile;
		protected const int MA_NOACTIVATE = 3;
		private static FrequentlyUsedChars _FrequentlyUsedCharsForm;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnIns;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 当前的输入框是ToolStripMenuItem;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblPreview;
		private System.Windows.Forms.LinkLabel btnEdit;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel1;

		internal const int SWP_NOACTIVATE =16;
		[DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern IntPtr SetActiveWindow( HandleRef hWnd);

		System.Windows.Forms.Form _mainForm;

		[DllImport("kernel32.dll")]
		static extern bool IsDBCSLeadByte(byte ch); 

		[DllImport("kernel32.dll")]
		static extern uint GetCurrentThreadId(); 
		[DllImport("user32.dll")]
		static extern IntPtr GetFocus();
		[DllImport("User32.dll",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern uint GetWindowThreadProcessId(IntPtr Hwnd,out uint ProcessId); 
		[DllImport("user32.dll")]
		static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
		[DllImport("user32.dll", SetLastError=true)]
		static extern int SendMessage(IntPtr hWnd, int WM_CHAR, int wParam, int lParam);

		private void Init()
		{
			DoLoadChar();
		}
		
        /*清除Control*/
		private void ClearControl(Control ctrl)
		{
			// The children are copied out first because removing items while indexing
			// ctrl.Controls would shift the rest and skip every other one.
			List<Control> lt = new List<Control>();
			for(int i = 0; i < ctrl.Controls.Count; i ++)
			{
				lt.Add(ctrl.Controls[i]);
			}
			
			foreach(Control c in lt)
			{
				ctrl.Controls.Remove(c);
				// Removing a control from the collection does not dispose it, so each child is
				// disposed here.
				c.Dispose();
			}
		}
		
		/*用于计算字符串长度*/
		private int GetTextWidth(string s)
		{
			// Null or empty text measures as 0 without creating a Graphics object.
			if(string.IsNullOrEmpty(s))
				return 0;
			
			using(Graphics grap = this.CreateGraphics())
			{				
				// The width is measured in this form's font and cut to whole pixels, e.g. 42.7
				// becomes 42.
				return (int)grap.MeasureString(s, this.Font).Width;
			}
		}

		private void panel1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}
	}
}
