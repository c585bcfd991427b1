namespace RaldaZa.QD2013
{
    /// <summary>
    /// The settings the project commands share while the program runs.
    /// </summary>
    public static class QdContext
    {
        /// <summary>
        /// The list save format a new project gets (NewDocumentAction); null while no default is
        /// stored, so that the user is asked.
        /// </summary>
        public static bool? IsDefaultProjectSaveType { get; set; }

        private static readonly CommKeyParam _commKeyParam = new CommKeyParam();
        private static readonly PersistentAdatperManager _persistentAdatperManager = new PersistentAdatperManager();

        /// <summary>
        /// The key values the project commands share (which command opened projects last, ...).
        /// </summary>
        public static CommKeyParam CommKeyParam
        {
            get { return _commKeyParam; }
        }

        /// <summary>
        /// Reads project files of the current kind (the open command).
        /// </summary>
        public static PersistentAdatperManager PersistentAdatperManager
        {
            get { return _persistentAdatperManager; }
        }

        /// <summary>
        /// The template store the projects' templates are kept in.
        /// </summary>
        public static RaldaZa.QD2013.TemplateCenter.TemplateManager TemplateManager
        {
            get { return RaldaZa.QD2013.TemplateCenter.TemplateManager.Instance; }
        }
    }
}
