using System;
using System.Diagnostics;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// A timed section of the calculation (using ... Wrplog): when on, the time the section took is traced under its
    /// number on Dispose.
    /// </summary>
    public sealed class Wrplog : IDisposable
    {
        private readonly bool _enabled;
        private readonly int _id;
        private readonly Stopwatch _watch;

        public Wrplog(bool enabled, int id, bool isDetail)
        {
            _enabled = enabled;
            _id = id;
            if (enabled)
                _watch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            if (_enabled && _watch != null)
            {
                _watch.Stop();
                Trace.WriteLine("计算 " + _id + ": " + _watch.ElapsedMilliseconds + " ms");
            }
        }
    }
}
