/*
 * Keyed cache that stores each value in a CacheEntry inside _myCache, with expiry settings and a
 * TimerX timer held beside it. Dispose does the teardown. It stops and drops the timer, disposes
 * every cached value that implements IDisposable when the AutoDispose property is true, and then
 * empties the dictionary. The timer is nulled and the dictionary cleared, so a second Dispose call
 * finds nothing left to release.
 */
namespace RaldaZa.Framework.Core.Collections
{
    using RaldaZa.Framework.Core.Threading;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;

    public partial class DictionaryCache<TKey, TValue> : IDisposable
    {
        private Boolean _autoDispose = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _expiredSeconds;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _expirePolicy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isAccess;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isInit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _isTry;
        private Dictionary<TKey, CacheEntry> _myCache = new Dictionary<TKey, CacheEntry>();
        private TimerX _timer;

        public Boolean AutoDispose { get; set; }

        /// <summary>
        /// Stops the expiry timer and, when AutoDispose is set, disposes the cached values.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            // Reads the AutoDispose property, not the _autoDispose field. Cached values that do
            // not implement IDisposable are left as they are.
            if (AutoDispose)
            {
                foreach (var entry in _myCache.Values)
                {
                    var disposable = entry.Value as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            _myCache.Clear();
        }

        /// <summary>
        /// Wraps one cached value; its write time is kept next to it but hidden from the debugger.
        /// </summary>
        private class CacheEntry
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TValue _value;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private DateTime _writeTime;

            public TValue Value
            {
                get
                {
                    return this._value;
                }
                set
                {
                    this._value = value;
                }
            }
        }
    }
}
