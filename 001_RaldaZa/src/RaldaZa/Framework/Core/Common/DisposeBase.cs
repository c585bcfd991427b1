/*
 * Base class that gives derived types a once-only teardown. DisposeUnmanagedResources moves
 * _disposeStatus from 0 to 1 with Interlocked.CompareExchange, runs
 * DisposeUnmanagedResourcesOverride, raises OnDisposed with this as sender, and then drops all
 * handlers. Dispose and the finalizer both go through it. Whichever comes first does the work, and
 * later calls see Disposed already true.
 */
namespace RaldaZa.Framework.Core.Common
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Xml.Serialization;

    public abstract class DisposeBase : IDisposable2, IDisposable
    {
        [NonSerialized]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler _Disposed;
        [NonSerialized]
        private int _disposeStatus;

        public event EventHandler OnDisposed
        {
            add
            {
                this._Disposed += value;
            }
            remove
            {
                this._Disposed -= value;
            }
        }

        /// <summary>
        /// Calling this on an object that is already disposed throws ObjectDisposedException
        /// instead of being ignored.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.Disposed)
            {
                throw new ObjectDisposedException(base.GetType().FullName);
            }
            this.DisposeUnmanagedResources();
            this._OnDisposed(null);
        }

        public void DisposeUnmanagedResources()
        {
            if (!this.Disposed)
            {
                // Only the thread that wins the exchange runs the override; any other caller loops
                // with Thread.Yield until Disposed reads true.
                if (Interlocked.CompareExchange(ref this._disposeStatus, 1, 0) == 0)
                {
                    this.DisposeUnmanagedResourcesOverride();
                    this._OnDisposed(new EventArgs());
                    // Handlers are cleared after they fire, so the disposed object no longer holds
                    // references to its subscribers.
                    this._Disposed = null;
                }
                else
                {
                    while (!this.Disposed)
                    {
                        Thread.Yield();
                    }
                }
            }
        }

        /// <summary>
        /// Override this to release resources. It runs at most once, and it may run on the
        /// finalizer thread if Dispose was never called.
        /// </summary>
        protected virtual void DisposeUnmanagedResourcesOverride()
        {
        }

        ~DisposeBase()
        {
            this.DisposeUnmanagedResources();
        }

        private void _OnDisposed(EventArgs e)
        {
            EventHandler disposed = this._Disposed;
            if (disposed != null)
            {
                disposed(this, e);
            }
        }

        [XmlIgnore]
        public bool Disposed =>
            (this._disposeStatus == 1);
    }
}
