using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The document workspace a command runs on, as the command's body names its parts: its
    /// project, its run-time values and its history.
    /// </summary>
    public class ActionWorkspace
    {
        public ActionWorkspace(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// The workspace itself (the command's body also reaches it as CurrentWorkspace.Current).
        /// </summary>
        public ActionWorkspace Current
        {
            get { return this; }
        }

        /// <summary>
        /// The workspace the command works in.
        /// </summary>
        public IDocumentWorkspace ActiveWorkspace
        {
            get { return Workspace; }
        }

        public Document CurrentProject
        {
            get { return Workspace == null ? null : Workspace.CurrentProject; }
        }

        public WorkspaceRuntimeProperties WorkspaceRuntimeProperties
        {
            get { return Workspace == null ? null : Workspace.WorkspaceRuntimeProperties; }
        }

        /// <summary>
        /// The run-time values under their short name.
        /// </summary>
        public WorkspaceRuntimeProperties WRP
        {
            get { return WorkspaceRuntimeProperties; }
        }

        /// <summary>
        /// The bill of quantities of the project the workspace shows: its active unit project.
        /// </summary>
        public QdGb CurrentQdGb
        {
            get { return new QdGb(CurrentProject == null ? null : CurrentProject.Dwgc); }
        }

        /// <summary>
        /// Records a step the user can undo (the undo runs the action given); returns the step.
        /// </summary>
        public IHistoryMemento AddOperation(Action undo)
        {
            return new WorkspaceHistoryMemento(Workspace, undo);
        }
    }
}
