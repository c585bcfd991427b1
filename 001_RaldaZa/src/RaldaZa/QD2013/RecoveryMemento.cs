using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A history step whose undo runs the function it was made with on its workspace; what the function
    /// returns is the step that goes the other way (null: none).
    /// </summary>
    public class RecoveryMemento : HistoryMemento
    {
        private readonly Func<IDocumentWorkspace, IHistoryMemento> _action;

        public RecoveryMemento(IDocumentWorkspace workspace, Func<IDocumentWorkspace, IHistoryMemento> action)
            : base("工程")
        {
            Workspace = workspace;
            _action = action;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        protected override IHistoryMemento OnUndo()
        {
            return _action == null ? null : _action(Workspace);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// Puts steps made outside the action runner (the 装材汇总 windows' changes) on a workspace's history.
    /// </summary>
    public class HistoryRecorder
    {
        private readonly HistoryStack _history;

        public HistoryRecorder(HistoryStack history)
        {
            _history = history;
        }

        /// <summary>
        /// A new step of the history (工程.撤销 undoes it).
        /// </summary>
        public void Record(IHistoryMemento memento)
        {
            _history.PushNewMemento(memento);
        }

        /// <summary>
        /// A new step of the history for a change already made, which undo takes back and redo makes again.
        /// </summary>
        public void RecordAndRedo(IHistoryMemento memento)
        {
            _history.PushNewMemento(memento);
        }
    }
}

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The step that redoes a change of 装材汇总 rows whose earlier states an undo put back (the rows' list);
    /// the changed values are not kept, so it changes nothing.
    /// </summary>
    public class ZpsClListHistoryMemento : HistoryMemento
    {
        public ZpsClListHistoryMemento(RaldaZa.QD2013.Model.ZpsClList rows)
            : base("工程")
        {
            Rows = rows;
        }

        public RaldaZa.QD2013.Model.ZpsClList Rows { get; private set; }

        protected override IHistoryMemento OnUndo()
        {
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
