using System;
using System.Diagnostics;
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.Framework.Core
{
	public class WaitWindowEventArgs : EventArgs
	{
		private readonly WaitWindow window;

		/// <summary>
		/// Hidden from the debugger so reading it does not force a value while debugging.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private object result;

		private static WaitWindowEventArgs instance;
	}
}
