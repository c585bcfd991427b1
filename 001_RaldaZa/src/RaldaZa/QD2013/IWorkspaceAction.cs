/*
 * Actions run against a workspace and hand back a history memento, or null.
 */
namespace RaldaZa.QD2013
{
    public interface IWorkspaceAction : IBaseAction
    {
        IHistoryMemento PerformAction(IDocumentWorkspace workspace);
    }
}
