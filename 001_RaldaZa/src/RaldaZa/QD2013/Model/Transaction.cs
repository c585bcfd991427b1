using System;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Changes recorded as one step (DeHs.CalcelAllHs): while the transaction is open, the records
    /// the model reports through MementoMonitorVistor are gathered; on Dispose the monitor that was
    /// active before is back and receives them together as one MementoGroup (nothing when nothing
    /// was recorded or no monitor was active).
    /// </summary>
    public sealed class Transaction : IDisposable
    {
        private readonly IMementoMonitor _outer;
        private readonly GenListMementoMonitor _records = new GenListMementoMonitor();
        private bool _disposed;

        public Transaction()
        {
            _outer = MementoMonitorVistor.Monitor;
            MementoMonitorVistor.Monitor = _records;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            MementoMonitorVistor.Monitor = _outer;
            var records = _records.Mementoes.Where(m => m != null).ToList();
            if (_outer != null && records.Count > 0)
                _outer.Notify(() => new MementoGroup(records));
        }
    }
}
