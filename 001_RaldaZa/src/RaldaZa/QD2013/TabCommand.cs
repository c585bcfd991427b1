using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// What a command does to the tab of its project's workspace: lock it (the user cannot switch
    /// to another project while it is locked), unlock it, or close it.
    /// </summary>
    public class TabCommand
    {
        /// <summary>
        /// The name under which the workspace keeps whether its tab is locked.
        /// </summary>
        public const string LockedName = "__TabLocked__";

        public static readonly TabCommand LockTab = new TabCommand(true);

        public static readonly TabCommand UnLockTab = new TabCommand(false);

        private readonly bool? _locks;

        public TabCommand()
        {
        }

        private TabCommand(bool locks)
        {
            _locks = locks;
        }

        /// <summary>
        /// The workspace whose tab this is.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// Locks or unlocks the tab of the workspace (for LockTab and UnLockTab).
        /// </summary>
        public void Apply(IDocumentWorkspace workspace)
        {
            if (_locks.HasValue)
                workspace.WorkspaceRuntimeProperties.SetBool(LockedName, _locks.Value);
        }

        /// <summary>
        /// Closes the tab: the workspace closes without saving.
        /// </summary>
        public void Close()
        {
            if (Workspace != null && !Workspace.IsDisposed)
                Workspace.DoClose(false);
        }
    }
}
