using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A step given as its undo and redo actions: made with a setup that fills them, named, then
    /// executed (the redo runs); the history steps it made on the way are merged into it.
    /// </summary>
    public class UnDoRedoDelegate
    {
        private readonly List<IHistoryMemento> _merged = new List<IHistoryMemento>();

        public UnDoRedoDelegate(Action<UnDoRedoDelegate> setup)
        {
            if (setup != null)
                setup(this);
        }

        public Action Undo { get; set; }

        public Action Redo { get; set; }

        public string Name { get; private set; }

        /// <summary>
        /// The history steps merged into this one.
        /// </summary>
        public IList<IHistoryMemento> Merged
        {
            get { return _merged; }
        }

        /// <summary>
        /// Names the step.
        /// </summary>
        public UnDoRedoDelegate _(string name)
        {
            Name = name;
            return this;
        }

        /// <summary>
        /// Merges the history steps given into this one.
        /// </summary>
        public void Merg(params IHistoryMemento[] mementos)
        {
            foreach (IHistoryMemento memento in mementos)
                if (memento != null)
                    _merged.Add(memento);
        }

        /// <summary>
        /// Runs the redo through the runner given; the undo runner is kept for the step's undo.
        /// </summary>
        public void Execute(Action<Action> runUndo, Action<Action> runRedo)
        {
            UndoRunner = runUndo;
            if (Redo != null)
                runRedo(Redo);
        }

        public Action<Action> UndoRunner { get; private set; }
    }
}
