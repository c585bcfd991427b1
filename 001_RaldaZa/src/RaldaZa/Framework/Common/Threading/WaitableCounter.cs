/*
 * Declares a counter that can be waited on, holding two WaitHandleArray sets and a lock object.
 * Disposable tokens each carry an index and a reference to their owner.
 */
using System;
using System.Runtime.CompilerServices;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Extension;
namespace RaldaZa.Framework.Common.Threading
{
	public partial class WaitableCounter
	{
		private sealed partial class WaitToken : IDisposable
		{
			private object owner;

			private int index;

			/// <summary>
			/// Ends the token: it no longer refers to its counter.
			/// </summary>
			public void Dispose()
			{
				// Only the owner link is cleared, so Index stays readable after Dispose.
				this.owner = null;
			}

			public int Index
			{
				[MethodImpl(MethodImplOptions.NoInlining   )]
				get
				{
					return this.index;
				}
			}
		}

		private WaitHandleArray waitHandles;

		private WaitHandleArray releaseHandles;

		private object syncRoot;
	}
}
