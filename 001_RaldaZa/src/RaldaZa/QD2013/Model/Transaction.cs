using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Changes made as one step (DeHs.CalcelAllHs): while the transaction is open it is the
    /// current one and keeps the undo records put into its Mementos; on Dispose the transaction
    /// that was open before is current again and receives them as one MementoGroup (nothing when
    /// nothing was recorded or no transaction was open before).
    /// </summary>
    public sealed class Transaction : IDisposable
    {
        private readonly Transaction _outer;
        private bool _disposed;

        /// <summary>
        /// The innermost open transaction, null when none is open.
        /// </summary>
        public static Transaction Current { get; private set; }

        /// <summary>
        /// Undo records of this transaction, in the order they were made.
        /// </summary>
        public MementoList Mementos { get; } = new MementoList();

        public Transaction()
        {
            _outer = Current;
            Current = this;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            Current = _outer;
            if (_outer != null && Mementos.Count > 0)
                _outer.Mementos.Add(new MementoGroup(Mementos));
        }
    }
}
