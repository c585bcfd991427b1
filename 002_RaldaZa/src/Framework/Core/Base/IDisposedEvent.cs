/*
 * Exposes a Disposed event so that listeners learn when an object is disposed.
 */
using System;

namespace RaldaZa.Framework.Core.Base
{
	public interface IDisposedEvent
	{
		event EventHandler Disposed;
	}
}
