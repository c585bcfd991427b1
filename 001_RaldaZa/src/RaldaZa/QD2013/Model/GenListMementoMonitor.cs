/*
 * Collects mementos in the order they are reported and undoes either the latest one or all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public class GenListMementoMonitor:IMementoMonitor
    {
        private List<IMemento> _mementoes;

        public void Notify(Func<IMemento> func)
        {
            // func runs right away, and its result is added as it is, null included.
            this._mementoes.Add(func());
        }

        public void Notify(Func<IEnumerable<IMemento>> func)
        {
            this._mementoes.AddRange(func());
        }

        public IEnumerable<IMemento> Mementoes
        {
            get { return this._mementoes; }
        }

        public void UnDoLast()
        {
            // Throws on an empty list. The memento stays in the list after its undo.
            this._mementoes.Last().Undo();
        }

        /// <summary>
        /// Undoes in reverse recording order, newest first.
        /// </summary>
        public void UnDoList()
        {
            // Nothing is removed, so a second call undoes everything again.
            foreach (var memento in Enumerable.Reverse(this._mementoes))
            {
                memento.Undo();
            }
        }

        public GenListMementoMonitor()
        {
            this._mementoes = new List<IMemento>();
        }
    }
}
