/*
 * Abstract IDisposable2 base that keeps disposal state in an int and listeners in an EventHandler.
 * Both fields are NonSerialized, so serialized copies carry neither.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.Framework.Core.Common
{
	public abstract partial class DisposeBase : IDisposable2
	{
		[NonSerialized]
		private int disposed;

		[NonSerialized]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler onDisposed;

		internal static DisposeBase instance;
	}
}
