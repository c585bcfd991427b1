/*
 * Builds a palette of characters from an INI file and inserts the chosen one into the main
 * window's focused text box. The constructor opens the settings file and then calls Init, which
 * lays out one button per space-separated entry in panel1. Clicking a button copies its text into
 * lblPreview, and 插入 walks from _mainForm down through the active MDI child and nested active
 * controls, writing the preview text into the selection of the text box it ends on. Reloading
 * clears and disposes the old buttons first, so the panel never holds two sets.
 */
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
		/// <summary>
		/// Opened on CharsFile by the constructor, before Init reads the characters from it.
		/// </summary>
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

		/// <summary>
		/// Set once, in the constructor; btnIns_Click starts its search for the focused text box
		/// here.
		/// </summary>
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
			// Snapshot the children first: removing from ctrl.Controls while indexing it would
			// shift the later controls and skip every second one.
			List<Control> lt = new List<Control>();
			for(int i = 0; i < ctrl.Controls.Count; i ++)
			{
				lt.Add(ctrl.Controls[i]);
			}
			
			foreach(Control c in lt)
			{
				ctrl.Controls.Remove(c);
				c.Dispose();
			}
		}
		
		/*用于计算字符串长度*/
		private int GetTextWidth(string s)
		{
			if(string.IsNullOrEmpty(s))
				return 0;
			
			// The Graphics from CreateGraphics is released by the using block; the width is
			// truncated to whole pixels.
			using(Graphics grap = this.CreateGraphics())
			{				
				return (int)grap.MeasureString(s, this.Font).Width;
			}
		}

		private void panel1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		/// <summary>
		/// The characters offered when the settings file names none.
		/// </summary>
		public const string DefaultChars = "① ② ③ ④ ⑤ ⑥ ⑦ ⑧ ⑨ ⑩ ㎡ m³ ㎏ ㎜ ㎝ ℃ ° ± × ÷ ≤ ≥ ≠ ‰ φ Φ Ⅰ Ⅱ Ⅲ Ⅳ";

		/// <summary>
		/// The settings file of the characters (常用字符.ini beside the program: section 常用字符, key
		/// 字符, the characters separated by spaces).
		/// </summary>
		public static string CharsFile
		{
			get { return System.IO.Path.Combine(Application.StartupPath, "常用字符.ini"); }
		}

		/// <summary>
		/// The palette over mainForm: a character clicked is shown (lblPreview), 插入 puts it into the
		/// text box that has the focus in mainForm.
		/// </summary>
		public FrequentlyUsedChars(System.Windows.Forms.Form mainForm)
		{
			_mainForm = mainForm;
			// Controls first: Init fills panel1 and wires the buttons to lblPreview, both made
			// here.
			InitializeComponent();
			_iniFile = new IniFile(CharsFile);
			Init();
		}

		/// <summary>
		/// One button a character of the settings file, laid out in rows across panel1.
		/// </summary>
		private void DoLoadChar()
		{
			ClearControl(panel1);
			// DefaultChars is passed as the fallback for section 常用字符, key 字符.
			string chars = _iniFile.ReadString("常用字符", "字符", DefaultChars);
			int x = 4, y = 4;
			// RemoveEmptyEntries: runs of spaces, or leading and trailing ones, give no empty
			// buttons.
			foreach (string ch in chars.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Width is the text width plus 16, but at least 32: a 10-pixel glyph gives 32, a
				// 40-pixel one 56. Names count up as char0, char1, and so on, taken before the
				// add.
				Button button = new Button { Text = ch, Name = "char" + panel1.Controls.Count, Width = Math.Max(32, GetTextWidth(ch) + 16), Height = 28 };
				// Wrap when the button would cross the right edge, except at a row's start, so a
				// button wider than the panel still gets a row; e.g. panel 300 wide, x = 270,
				// width 32 gives x = 4 and y down by 32.
				if (x + button.Width > panel1.ClientSize.Width && x > 4)
				{
					x = 4;
					y += button.Height + 4;
				}
				button.Location = new Point(x, y);
				x += button.Width + 4;
				// A click only changes the preview; nothing is inserted until 插入.
				button.Click += (sender, e) => lblPreview.Text = ((Button)sender).Text;
				panel1.Controls.Add(button);
			}
		}

		/// <summary>
		/// The character shown in the preview.
		/// </summary>
		public string SelectedChars
		{
			// Empty until some character button has been clicked.
			get { return lblPreview.Text; }
		}

		private void btnIns_Click(object sender, EventArgs e)
		{
			// The text box with the focus in the main window: in its active document window, through
			// the nested containers.
			Control target = _mainForm;
			// Each pass goes one level deeper: an MDI container to its active child, any other
			// container to its active control. It stops at the MdiClient, at a leaf, or at a
			// container with nothing active.
			while (true)
			{
				System.Windows.Forms.Form form = target as System.Windows.Forms.Form;
				if (form != null && form.IsMdiContainer && form.ActiveMdiChild != null)
					target = form.ActiveMdiChild;
				else if (target is ContainerControl && ((ContainerControl)target).ActiveControl != null && !(((ContainerControl)target).ActiveControl is MdiClient))
					target = ((ContainerControl)target).ActiveControl;
				else
					break;
			}
			// Anything other than a TextBoxBase gets nothing; SelectedText replaces the selection,
			// or inserts at the caret when none is selected.
			TextBoxBase box = target as TextBoxBase;
			if (box != null && !string.IsNullOrEmpty(SelectedChars))
				box.SelectedText = SelectedChars;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new TabControl { Name = "tabControl1", Dock = DockStyle.Fill };
			this.tabPage1 = new TabPage { Name = "tabPage1", Text = "常用字符" };
			this.tabPage2 = new TabPage { Name = "tabPage2", Text = "说明" };
			this.panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill, AutoScroll = true };
			this.lblPreview = new Label { Name = "lblPreview", Dock = DockStyle.Bottom, Height = 32, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(this.Font.FontFamily, 14f) };
			this.btnIns = new Button { Name = "btnIns", Text = "插入", Location = new Point(200, 6) };
			this.btnCancel = new Button { Name = "btnCancel", Text = "关闭", Location = new Point(285, 6), DialogResult = DialogResult.Cancel };
			this.btnEdit = new LinkLabel { Name = "btnEdit", Text = "编辑字符", Location = new Point(8, 10), AutoSize = true };
			this.contextMenuStrip1 = new ContextMenuStrip(this.components) { Name = "contextMenuStrip1" };
			this.当前的输入框是ToolStripMenuItem = new ToolStripMenuItem { Name = "当前的输入框是ToolStripMenuItem", Text = "当前的输入框是" };
			this.contextMenuStrip1.Items.Add(this.当前的输入框是ToolStripMenuItem);
			Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			bottom.Controls.Add(this.btnEdit);
			bottom.Controls.Add(this.btnIns);
			bottom.Controls.Add(this.btnCancel);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage2.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "点击字符预览，按“插入”放入当前的输入框；字符在程序目录的常用字符.ini中设置。" });
			this.tabControl1.TabPages.Add(this.tabPage1);
			this.tabControl1.TabPages.Add(this.tabPage2);
			this.panel1.MouseClick += new MouseEventHandler(this.panel1_MouseClick);
			this.btnIns.Click += new EventHandler(this.btnIns_Click);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.lblPreview);
			this.Controls.Add(bottom);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(380, 260);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "FrequentlyUsedChars";
			this.Text = "常用字符";
		}
	}
}
