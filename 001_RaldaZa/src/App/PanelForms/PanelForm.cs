/*
 * A Windows Forms form that tracks a panel state, bounds from before maximizing and a maximized
 * flag. It also holds header, content, close button and owner objects, and a static current
 * instance.
 */
using RaldaZa.Framework.Core.Caches;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.PanelForms
{
	internal partial class PanelForm : Form
	{ 
		private PanelForm.PanelState state;
		private Rectangle normalBounds;
		private bool isMaximized;
		private static object current;
		private object header;
		private object content;
		private object closeButton;
		private object owner;

		/// <summary>
		/// Win32 ShowWindow from user32.dll. nCmdShow selects the show state, and the result tells
		/// whether the window was visible before the call.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
	}
}
