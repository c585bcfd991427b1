/*
 * Static application hooks: a debug flag, settable message and wait-dialog delegates, and a native
 * unhandled-exception filter import.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public static class AppUtils
	{
		public delegate int CallBack(ref long a);

		public static readonly bool IsVsDebug;

		public static RaldaZa.Framework.Core.Security.ICxDeCode CxDeCodeIntf;

		public static Action<string, string, bool> ProcessMessage;

		public static Func<string, string, IWaitDialogChanger> WaitFactory;

		/// <summary>
		/// The delegate passed here must stay referenced while installed, because native code keeps
		/// only a function pointer and the garbage collector can reclaim the delegate.
		/// </summary>
		[DllImport("Kernel32", EntryPoint = "SetUnhandledExceptionFilter")]
		private static extern int SetUnhandledExceptionFilter(AppUtils.CallBack filter);
	}
}
