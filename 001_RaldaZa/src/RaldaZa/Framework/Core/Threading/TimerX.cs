using System;
using System.Threading;

namespace RaldaZa.Framework.Core.Threading
{
    /// <summary>
    /// A timer that calls back with a state every period, first after a due time (milliseconds).
    /// </summary>
    public class TimerX : IDisposable
    {
        private Timer _timer;

        public TimerX(WaitCallback callback, object state, int dueTime, int period)
        {
            _timer = new Timer(s => callback(s), state, dueTime, period);
        }

        /// <summary>
        /// Stops the timer; no callback starts afterwards.
        /// </summary>
        public void Dispose()
        {
            var timer = Interlocked.Exchange(ref _timer, null);
            if (timer != null)
            {
                timer.Dispose();
            }
        }
    }
}
