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

		/// <summary>The name of the part of the progress drawn (its percent).</summary>
		public string DrawProcessPercent { get { return "DrawProcessPercent"; } }

		/// <summary>The name of the text shown over the progress.</summary>
		public string RefreshRectDrawPercent { get { return "RefreshRectDrawPercent"; } }

		/// <summary>True once the job reports progress values.</summary>
		public bool HaveProcessValue { get; set; }

		/// <summary>The percent of the job still to do (0: done).</summary>
		public double LeftProcessPercent { get; set; }

		/// <summary>The progress values reported, by name.</summary>
		public System.Collections.Generic.Dictionary<string, object> ProcessValues { get; } = new System.Collections.Generic.Dictionary<string, object>();

		public void AddProcessValue(string name, object value)
		{
			ProcessValues[name] = value;
		}

		/// <summary>The wait shown while the job runs (none when it shows no window).</summary>
		public WaitWindowState State { get; set; }
	}

	/// <summary>The wait window of a running job.</summary>
	public class WaitWindowState
	{
		public WaitWindow WaitWindow { get; set; }
	}
}
