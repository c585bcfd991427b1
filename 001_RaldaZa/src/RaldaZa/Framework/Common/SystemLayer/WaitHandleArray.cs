/*
 * Wraps a group of wait handles that are waited on together, alongside a parallel native handle
 * array, and declares size bounds of 1 to 64.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
namespace RaldaZa.Framework.Common.SystemLayer
{
	public sealed partial class WaitHandleArray
	{
		private WaitHandle[] handles;

		private IntPtr[] nativeHandles;

		/// <summary>
		/// Returns the handles waited on together.
		/// </summary>
		private WaitHandle[] GetHandles()
		{
			return this.handles;
		}

		public const int MinimumCount = 1;

		/// <summary>
		/// 64 matches the Win32 limit on handles passed to a single multi-object wait.
		/// </summary>
		public const int MaximumCount = 64;

		public int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// Reads through GetHandles, so a null handles array throws here rather than
				// returning 0.
				return this.GetHandles().Length;
			}
		}
	}
}
