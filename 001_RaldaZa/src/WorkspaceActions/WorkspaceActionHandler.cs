/*
 * A sealed AppWorkspaceAction keeping one read-only object field, handler.
 */
using ListViewSorting;
using RaldaZa.QD2013;
using StaticCaches;

namespace WorkspaceActions
{
    internal sealed class WorkspaceActionHandler : AppWorkspaceAction
    {
        private readonly object handler;
    }
}
