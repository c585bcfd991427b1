/*
 * Records mementos handed to Notify and passes each notification on to an optional next monitor
 * held in Monitor, so monitors can be chained. Dispose undoes the recorded mementos in the order
 * they were added. UnDoLast and UnDoList only drop entries from the record and do not undo them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public class AutoReCallMementoMonitor : IMementoMonitor,IDisposable
    {
        /// <summary>
        /// 发生改变时候如果有监听着，将会通知监听者
        /// </summary>
        public IMementoMonitor Monitor;
        // 备忘录列表
        private List<IMemento> _mementoes;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoReCallMementoMonitor() 
        {
            _mementoes = new List<IMemento>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Calls UndoIt from first to last over the record. The list is not cleared, so a
            // second Dispose undoes the same mementos again.
            _mementoes.ForEach(p => p.UndoIt());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Notify(Func<IMemento> func)
        {
            // The factory is called once. A null result is not recorded but is still forwarded to
            // Monitor.
            var memento = func();
            if (memento != null)
            {
                _mementoes.Add(memento);
            }
            if (Monitor != null)
            {
                Monitor.Notify(() => memento);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Notify(Func<IEnumerable<IMemento>> func)
        {
            // The sequence is enumerated here into the record, and the same sequence object is
            // then handed on to Monitor.
            var mementoes = func();
            if (mementoes != null)
            {
                foreach (var memento in mementoes)
                {
                    _mementoes.Add(memento);
                }
            }
            if (Monitor != null)
            {
                Monitor.Notify(() => mementoes);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnDoLast()
        {
            if (_mementoes.Count > 0)
            {
                _mementoes.RemoveAt(_mementoes.Count - 1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnDoList()
        {
            _mementoes.Clear();
        }
        public IEnumerable<IMemento> Mementoes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _mementoes; }
        }
    }
}
