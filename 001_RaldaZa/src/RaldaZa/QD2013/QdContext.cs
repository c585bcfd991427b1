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
    }
}
