using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Runs the changes a window makes outside a command and keeps each one's history step, so 撤销 takes it back.
    /// </summary>
    public class CommandProcessor
    {
        private readonly HistoryStack _history;

        public CommandProcessor(HistoryStack history)
        {
            _history = history;
        }

        /// <summary>
        /// Runs the change on the workspace; the step it gives (none for null) goes on the history.
        /// </summary>
        public IHistoryMemento Execute(IDocumentWorkspace workspace, Func<IDocumentWorkspace, IHistoryMemento> change)
        {
            IHistoryMemento memento = workspace.DoAction(change);
            _history.PushNewMemento(memento);
            return memento;
        }
    }
}
