using System;
using System.Collections;
using System.Collections.Generic;
using RaldaZa.QD2013.Main;
using RaldaZa.QD2013.QdViewShare.Command;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The data side of the workspaces: the signed-in user, the open document workspaces, opening and
    /// closing documents, performing actions and the automatic calculation. The members that take a
    /// document stand in IDataProvider.Documents.cs.
    /// </summary>
    public partial interface IDataProvider
    {
        /// <summary>
        /// "-1" when no user is signed in.
        /// </summary>
        string UserID { get; }

        string UserName { get; }

        string UnitName { get; }

        /// <summary>
        /// The open document workspaces by name.
        /// </summary>
        Dictionary<string, IDocumentWorkspace> DocumentWorkspaces { get; }

        /// <summary>
        /// Opens the file in a new document workspace; null when it cannot be opened.
        /// </summary>
        IDocumentWorkspace OpenDocument(string fileName);

        void CloseAllDocumentWorkspace();

        /// <summary>
        /// Adds the file to the list of recently opened files.
        /// </summary>
        void AddHisFile(string fileName);

        /// <summary>
        /// Registers the file as the one whose file adjustments (WJTZ) the next open applies.
        /// </summary>
        void RegerterFileWJTZ(string fileName);

        /// <summary>
        /// Performs the action in the application workspace; false when it did not succeed.
        /// </summary>
        bool PerformAction(IAppWorkspace appWorkspace, IAppAction action);

        /// <summary>
        /// The actions still queued after the one performed; AppWorkspace repeats while some are.
        /// </summary>
        int ExecutionListCount { get; }

        /// <summary>
        /// Moves the automatic calculation on to the given stage for the application workspace.
        /// </summary>
        void DoAutoCalcProgress(int stage, IAppWorkspace appWorkspace);

        /// <summary>
        /// Stops the automatic calculation sending its notices to the window with this handle.
        /// </summary>
        void UnRegAutoCalcFed(IntPtr handle);

        /// <summary>
        /// The state of the current project file.
        /// </summary>
        DataProviderStatus CurrentStatus { get; }

        /// <summary>
        /// The wait window of a long ledger step; null when none is shown.
        /// </summary>
        AutoWaiter LegerWaiter { get; }

        /// <summary>
        /// The automatic calculation's flag, cleared while an action runs.
        /// </summary>
        AutoCalcFlagService wxjServ { get; }

        /// <summary>
        /// Opens a transaction that several saves share; SaveToDb commits it.
        /// </summary>
        SqlTran CreateTran();

        void SaveToDb(SqlTran sqlTran);

        /// <summary>
        /// The records of the work number or address the command may run for; empty when it may not.
        /// </summary>
        IList GetOnlyByCommand(QdCommand command);

        /// <summary>
        /// The project files whose saves are recorded, each with its last save, the latest first.
        /// </summary>
        List<KeyValuePair<string, DateTime>> GetSavedDocuments();
    }
}
