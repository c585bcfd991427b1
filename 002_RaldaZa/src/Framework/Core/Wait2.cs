/*
 * Wait dialog wrapper over a WaitForm2, with a disposed flag and a CancellationTokenSource.
 */
using System;
using System.Threading;
using RaldaZa.Framework.Common;

namespace RaldaZa.Framework.Core
{
	public partial class Wait2 : IWaitDialogChanger, IDisposable
	{
		private bool disposed;

		private WaitForm2 form;

		private CancellationTokenSource cancellationSource;

		internal static Wait2 instance;
	}
}
