using System;
using System.Collections.Generic;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.Framework.Core.History
{
    /// <summary>
    /// A history step made of element records: its undo runs the given function, which gives the step that redoes it.
    /// </summary>
    public interface IHistoryHandler : IHistoryMemento
    {
    }

    internal class HistoryHandler : HistoryMemento, IHistoryHandler
    {
        private readonly HistoryController _controller;
        private readonly List<IMemento> _mementos;
        private readonly Func<IHistoryMemento, IHistoryMemento> _undo;

        public HistoryHandler(HistoryController controller, List<IMemento> mementos, Func<IHistoryMemento, IHistoryMemento> undo)
            : base("")
        {
            _controller = controller;
            _mementos = mementos;
            _undo = undo;
        }

        public override List<IMemento> MementoList
        {
            get { return _mementos; }
        }

        protected override IHistoryMemento OnUndo()
        {
            return _controller.Undoing(() => _undo(this));
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            if (_mementos.Count > 0)
                _mementos[0].FocusToElement(focusAction);
        }
    }
}

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// The program's process-wide services: the history of the steps made outside the runner.
    /// </summary>
    public static class ProcessContext
    {
        public static HistoryController HistoryController { get; } = new HistoryController();
    }

    /// <summary>
    /// Steps made outside the runner: between BeginHistoryTrans and EndHistoryTrans the step set last
    /// (SetHistoryHandler) goes onto its workspace's history; a step set while a step is being undone is only
    /// handed back (the redo).
    /// </summary>
    public class HistoryController
    {
        private int _depth;
        private IHistoryMemento _step;
        private IDocumentWorkspace _work;
        private bool _undoing;

        public void BeginHistoryTrans()
        {
            _depth++;
        }

        public IHistoryMemento EndHistoryTrans()
        {
            if (_depth > 0)
                _depth--;
            IHistoryMemento step = _step;
            if (_depth == 0)
            {
                DocumentWorkspace workspace = _work as DocumentWorkspace;
                if (!_undoing && step != null && workspace != null)
                    workspace.History.PushNewMemento(step);
                _step = null;
                _work = null;
            }
            return step;
        }

        public History.IHistoryHandler NewHistoryHandler(object owner, List<IMemento> mementos, Func<IHistoryMemento> undo)
        {
            return new History.HistoryHandler(this, mementos, step => undo());
        }

        public IHistoryMemento NewHistoryHandler(object owner, List<IMemento> mementos, Func<IHistoryMemento, IHistoryMemento> undo)
        {
            return new History.HistoryHandler(this, mementos, undo);
        }

        public void SetHistoryHandler(IDocumentWorkspace work, IHistoryMemento step)
        {
            _work = work;
            _step = step;
        }

        internal IHistoryMemento Undoing(Func<IHistoryMemento> undo)
        {
            bool was = _undoing;
            _undoing = true;
            try
            {
                return undo();
            }
            finally
            {
                _undoing = was;
            }
        }
    }
}
