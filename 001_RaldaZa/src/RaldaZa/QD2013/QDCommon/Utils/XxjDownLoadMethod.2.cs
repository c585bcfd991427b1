/*
 * Partial download class implementing IXxjDownLoad and IDisposable, which tracks a running flag, a
 * cancellation source, the download Task and whether it has been disposed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace RaldaZa.QD2013.QDCommon.Utils
{
	public partial class XxjDownLoadMethod : IXxjDownLoad, IDisposable
	{
		private bool _isRunning;
		private CancellationTokenSource _cancellation;
		private Task _downloadTask;
		private bool _disposed;
	}
}
