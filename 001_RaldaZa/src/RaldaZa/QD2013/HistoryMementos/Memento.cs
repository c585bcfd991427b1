using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A command's step given as delegates: the redo action runs when the memento is made (the
    /// command's change), and undoing runs the undo action; either may be null. A step with both
    /// is redone after an undo by running the redo action again. As a model record (IMemento)
    /// among a command's records, UndoIt runs the undo action.
    /// </summary>
    public class Memento : HistoryMemento, RaldaZa.QD2013.Model.IMemento
    {
        private readonly IDocumentWorkspace _workspace;
        private readonly Action _undo;
        private readonly Action _redo;

        public Memento(IDocumentWorkspace workspace, Action undo, Action redo = null)
            : this(workspace, undo, redo, false)
        {
        }

        /// <summary>
        /// A step whose change is made already (done): the redo action runs only when the step is redone.
        /// </summary>
        public Memento(IDocumentWorkspace workspace, Action undo, Action redo, bool done)
            : base(string.Empty)
        {
            _workspace = workspace;
            _undo = undo;
            _redo = redo;
            if (redo != null && !done)
                redo();
        }

        /// <summary>
        /// The step an undo leaves to redo: undoing it runs the redo action and gives this step back; null
        /// when the step lacks either action.
        /// </summary>
        private Memento Reversed()
        {
            return _undo == null || _redo == null ? null : new Memento(_workspace, _redo, _undo, true);
        }

        /// <summary>
        /// A step on an element given change first: the change runs now, undoing runs undo.
        /// </summary>
        public Memento(IDocumentWorkspace workspace, Action redo, Action undo, RaldaZa.QD2013.Model.Element element)
            : this(workspace, undo, redo)
        {
        }

        protected override IHistoryMemento OnUndo()
        {
            if (_undo != null)
                _undo();
            return (IHistoryMemento)Reversed() ?? new HistoryMementos.NullHistoryMemento();
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    
        public void UndoIt()
        {
            if (_undo != null)
                _undo();
        }

        RaldaZa.QD2013.Model.IMemento RaldaZa.QD2013.Model.IMemento.Undo()
        {
            UndoIt();
            return Reversed();
        }

        RaldaZa.QD2013.Model.IElement RaldaZa.QD2013.Model.IMemento.GetElement
        {
            get { return null; }
        }

        RaldaZa.QD2013.Model.MementoKind RaldaZa.QD2013.Model.IMemento.GetKind()
        {
            return RaldaZa.QD2013.Model.MementoKind.None;
        }
}
}
