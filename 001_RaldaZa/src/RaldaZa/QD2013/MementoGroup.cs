/*
 * Combines history steps into one undoable unit and carries a new step to event handlers. Added
 * steps go on a stack; undo pops and undoes them newest first and collects each step's own undo
 * result into a new group.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    public class HistoryMementoGroup : HistoryMemento
    {
        private readonly Stack<IHistoryMemento> _mementoes;

        public HistoryMementoGroup(string name = null)
            : base(name)
        {
            _mementoes = new Stack<IHistoryMemento>();
        }

        protected override IHistoryMemento OnUndo()
        {
            if (_mementoes.Count == 0)
                return null;

            // Popping empties this group, so undoing it again returns null. For example, steps A,
            // B, C are undone as C, B, A and pushed in that order, so the new group's undo runs A,
            // B, C.
            var group = new HistoryMementoGroup();

            while (_mementoes.Count > 0)
            {
                var historyMemento = _mementoes.Pop();

                var undo = historyMemento.PerformUndo();
                group.Add(undo);
            }

            return group;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public void Add(IHistoryMemento memento)
        {
            _mementoes.Push(memento);
        }
    }

    public class ExecutedHistoryMementoEventArgs : EventArgs
    {
        public ExecutedHistoryMementoEventArgs(IHistoryMemento newHistoryMemento)
        {
            NewHistoryMemento = newHistoryMemento;
        }

        public IHistoryMemento NewHistoryMemento
        {
            get;
            private set;
        }
    }


}
