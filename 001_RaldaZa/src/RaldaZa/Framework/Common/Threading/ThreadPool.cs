/*
 * Declares a thread pool with a static default instance, an ArrayList of workers, a disposed flag
 * and a WaitableCounter. A nested record pairs a callback with its state, wait handle and result.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Extension;
namespace RaldaZa.Framework.Common.Threading
{
	public class ThreadPool
	{
		private sealed class SyncState
		{
			private object callback;

			private object state;

			private object waitHandle;

			private object result;
		}

		private static ThreadPool defaultPool;

		private ArrayList workers;

		private bool disposed;

		private WaitableCounter counter;

		public static int MinimumCount
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// Fixed at 3, independent of the processor count.
				return 3;
			}
		}
	}
}
