using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What changed in a document since it was opened or saved, and the states of its opening,
    /// which the workspace reads to decide whether to save, refresh or load defaults.
    /// </summary>
    public class DocumentDirtyFlags
    {
        /// <summary>The document was made new, not read from a file.</summary>
        public bool IsNew { get; set; }

        /// <summary>The document counts as unsaved.</summary>
        public bool Dirty { get; set; }

        /// <summary>The document's data changed.</summary>
        public bool DocDataChanged { get; set; }

        /// <summary>The document's codes changed.</summary>
        public bool CodeChanged { get; set; }

        /// <summary>The lock identity kept in the document changed.</summary>
        public bool LockIdentInfoChanged { get; set; }

        /// <summary>The user's prices (基价) changed.</summary>
        public bool UserJjChanged { get; set; }

        /// <summary>A change notice was raised for the document.</summary>
        public bool HasChangedNotify { get; set; }

        /// <summary>The document's adjustment items (文件调整) changed.</summary>
        public bool WjtzdChanged { get; set; }

        /// <summary>The document's sheets were synced since the last ResetSyncState, so its view needs a refresh.</summary>
        public bool SyncedSheets { get; set; }

        /// <summary>Set while the document is being opened into its workspace.</summary>
        public bool CafeIsOpened { get; set; }

        /// <summary>Set while the document's data is being opened a second time (with its calculation).</summary>
        public bool DocData2Open { get; set; }

        /// <summary>
        /// Forgets that sheets were synced (after the view was refreshed for it).
        /// </summary>
        public void ResetSyncState()
        {
            this.SyncedSheets = false;
        }
    }
}
