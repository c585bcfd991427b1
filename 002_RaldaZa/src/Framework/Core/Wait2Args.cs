/*
 * Event data for a wait dialog: an owner Control plus caption and description text, all hidden
 * from the debugger display.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.Framework.Core
{
	public class Wait2Args : EventArgs
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Control owner;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string caption;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string descriptions;

		private static Wait2Args instance;
	}
}
