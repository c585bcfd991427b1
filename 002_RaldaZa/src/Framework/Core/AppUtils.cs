/*
 * Gathers process-wide hooks in static fields: a decoder interface, a message sink taking two
 * strings and a flag, a wait-dialog factory, and a debug flag. It also imports the kernel32 call
 * that installs a CallBack delegate as the unhandled-exception filter.
 */
using System;

namespace RaldaZa.Framework.Core
{
	public static class AppUtils
	{
		public delegate int CallBack(ref long a);

		public static readonly bool IsVsDebug;

		[System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "SetUnhandledExceptionFilter")]
		private static extern int SetUnhandledExceptionFilter(AppUtils.CallBack filter);

		public static RaldaZa.Framework.Core.Security.ICxDeCode CxDeCodeIntf;

		public static Action<string, string, bool> ProcessMessage;

		public static Func<string, string, RaldaZa.Framework.Core.IWaitDialogChanger> WaitFactory;
	}
}
