
namespace RaldaZa.QD2013
{
    public abstract class DocumentWorkspaceAction : AppBaseAction, IWorkspaceAction
    {
        /// <summary>
        /// Returns the history entry recorded for this action on the given workspace.
        /// </summary>
        public abstract IHistoryMemento PerformAction(IDocumentWorkspace workspace);

        /// <summary>
        /// A document action's memento goes to the undo list unless the action says otherwise.
        /// </summary>
        public virtual bool IsAppendToUndoList
        {
            get { return true; }
        }

        private IDocumentWorkspace _workspace;

        /// <summary>
        /// The workspace the action runs on: the one the workspace runner hands it (set before
        /// PerformAction), else the main window's active project.
        /// </summary>
        public ActionWorkspace CurrentWorkspace
        {
            get
            {
                IDocumentWorkspace workspace = _workspace;
                if (workspace == null && Global.AppWorkspace != null)
                    workspace = Global.AppWorkspace.GetActiveDocumentWorkspace();
                return new ActionWorkspace(workspace);
            }
        }

        /// <summary>
        /// Hands the action the workspace it runs on.
        /// </summary>
        public void SetWorkspace(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// The project of the workspace the action runs on.
        /// </summary>
        protected RaldaZa.QD2013.Model.Document CurrentProject
        {
            get { return CurrentWorkspace.CurrentProject; }
        }

        /// <summary>
        /// Writes a line to the program's log.
        /// </summary>
        protected static void CxInfo(string text)
        {
            RaldaZa.Lib.LoggerFactory.ErrorLog.Info(text);
        }

        /// <summary>
        /// Shows the text to the user.
        /// </summary>
        protected static void Show(string text)
        {
            CxMsg.Info(text);
        }

        /// <summary>
        /// What the action did, as its history entry names it.
        /// </summary>
        protected string actionDescribe;

        /// <summary>
        /// Drops the undo and redo lists of the workspace the action runs on (after a step that cannot be undone).
        /// </summary>
        protected void RemoveAllHistory()
        {
            var history = (CurrentWorkspace.Workspace as DocumentWorkspace)?.History;
            if (history == null)
                return;
            history.UndoStack.Clear();
            history.RedoStack.Clear();
        }
    

        /// <summary>The history stocks a pricing action takes its prices from.</summary>
        protected RaldaZa.QD2013.WorkSpace.WorkSpaceAction.DwZyClSbManagerCache DwZyClSbManager { get; set; }

        /// <summary>
        /// The history entry of a step that changes nothing to undo (an export): it names the step
        /// and what it was given.
        /// </summary>
        protected IHistoryMemento HistoryRecord(HistoryActionType type, object[] args)
        {
            return new RaldaZa.QD2013.HistoryMementos.NullHistoryMemento { Name = type + (args == null ? "" : ": " + string.Join(", ", args)) };
        }
    }
}
