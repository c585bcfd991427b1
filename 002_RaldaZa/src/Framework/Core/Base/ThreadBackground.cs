/*
 * Restores the thread priority held in oldPriority on Dispose. A ThreadStatic counter makes nested
 * instances on one thread restore it only when the count reaches zero.
 */
using System;
using System.Threading;

namespace RaldaZa.Framework.Core.Base
{
	public sealed partial class ThreadBackground : IDisposable
	{
		[ThreadStatic]
		private static int refCount;

		private System.Threading.Thread thread;

		private System.Threading.ThreadPriority oldPriority;

		private ThreadBackgroundFlags flags;

		[ThreadStatic]
		private ThreadBackgroundFlags activeFlags;

		internal static ThreadBackground instance;

		/// <summary>
		/// Leaves background mode; the outermost dispose on the thread restores its old priority.
		/// </summary>
		public void Dispose()
		{
			// Thread is set to null after the first Dispose, so repeated calls do not decrement
			// the count again.
			if (this.thread == null)
			{
				return;
			}
			refCount--;
			// With two nested scopes, the inner Dispose takes the count from 2 to 1. The outer one
			// takes it to 0 and restores the priority if Cpu is set.
			if (refCount <= 0 && (this.flags & ThreadBackgroundFlags.Cpu) != 0)
			{
				refCount = 0;
				this.thread.Priority = this.oldPriority;
			}
			this.thread = null;
		}
	}
}
