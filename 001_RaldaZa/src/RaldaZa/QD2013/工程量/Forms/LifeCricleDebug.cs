using System;
using System.Diagnostics;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// A traced scope: writes when the named step starts and how long it took when it ends.
    /// </summary>
    public class LifeCricleDebug : IDisposable
    {
        private readonly string _name;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public LifeCricleDebug(string name, 清单定额造价Bll bll)
        {
            _name = name;
            Trace.WriteLine("开始 " + _name);
        }

        public void Dispose()
        {
            _watch.Stop();
            Trace.WriteLine("结束 " + _name + " (" + _watch.ElapsedMilliseconds + " ms)");
        }
    }
}
