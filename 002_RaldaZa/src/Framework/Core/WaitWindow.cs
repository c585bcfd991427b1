using System;
using System.Management.Instrumentation;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.Framework.Core
{
	public sealed class WaitWindow
	{
		internal delegate void FunctionInvoker<T>(T parameter1);

		internal EventHandler<WaitWindowEventArgs> workHandler;

		private RaldaZa.Framework.Core.WinForm.WaitWindow.WaitWindowGUI form;

		internal static WaitWindow instance;

		/// <summary>Closes the window shown (when one is).</summary>
		public void Close()
		{
			if (form != null && !form.IsDisposed)
				form.Close();
		}

		/// <summary>Shows text as the message of the window shown (when one is).</summary>
		public static void ChangeCaption(string text)
		{
			WaitWindow shown = instance;
			if (shown != null && shown.form != null && !shown.form.IsDisposed)
				shown.form.MessageLabel.Text = text;
		}
	}
}
