using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A history step of a workspace whose undo runs the delegate it was made with (an Action,
    /// or a function whose result is dropped).
    /// </summary>
    public class WorkspaceHistoryMemento : HistoryMemento
    {
        private readonly Delegate _undo;

        public WorkspaceHistoryMemento(IDocumentWorkspace workspace, Delegate undo)
            : base("工程")
        {
            Workspace = workspace;
            _undo = undo;
        }

        public WorkspaceHistoryMemento(IDocumentWorkspace workspace, Action undo)
            : this(workspace, (Delegate)undo)
        {
        }

        public WorkspaceHistoryMemento(IDocumentWorkspace workspace, Func<object> undo)
            : this(workspace, (Delegate)undo)
        {
        }

        public IDocumentWorkspace Workspace { get; private set; }

        protected override IHistoryMemento OnUndo()
        {
            if (_undo != null)
                _undo.DynamicInvoke();
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
