namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What has changed in a document since it was opened or saved (Document.DirtyFlags); the main
    /// window decides from it which documents to save on closing.
    /// </summary>
    public class DocumentDirtyFlags
    {
        /// <summary>A document created in this session, not yet saved.</summary>
        public bool IsNew { get; set; }

        /// <summary>Any unsaved change.</summary>
        public bool Dirty { get; set; }

        /// <summary>The document data changed.</summary>
        public bool DocDataChanged { get; set; }

        public bool CodeChanged { get; set; }

        public bool LockIdentInfoChanged { get; set; }

        public bool UserJjChanged { get; set; }

        public bool HasChangedNotify { get; set; }

        /// <summary>The file adjustment items (文件调整) changed.</summary>
        public bool WjtzdChanged { get; set; }

        /// <summary>The sheets were synchronised with the data; the view is refreshed after an action.</summary>
        public bool SyncedSheets { get; set; }

        /// <summary>Set while a document handed over by another program is being opened.</summary>
        public bool CafeIsOpened { get; set; }

        public bool DocData2Open { get; set; }

        public void ResetSyncState()
        {
            SyncedSheets = false;
        }
    }
}
