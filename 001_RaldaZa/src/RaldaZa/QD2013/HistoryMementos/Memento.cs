using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A command's step given as delegates: the redo action runs when the memento is made (the
    /// command's change), and undoing runs the undo action; either may be null.
    /// </summary>
    public class Memento : HistoryMemento
    {
        private readonly IDocumentWorkspace _workspace;
        private readonly Action _undo;

        public Memento(IDocumentWorkspace workspace, Action undo, Action redo = null)
            : base(string.Empty)
        {
            _workspace = workspace;
            _undo = undo;
            if (redo != null)
                redo();
        }

        protected override IHistoryMemento OnUndo()
        {
            if (_undo != null)
                _undo();
            return new HistoryMementos.NullHistoryMemento();
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
