using QB.Main.Modules.Domain;

namespace QB.Main
{
    /// <summary>
    /// The bid-evaluation program's open project, for the dialogs that read it without an instance.
    /// </summary>
    public static class ProjectService
    {
        /// <summary>
        /// The open project; null when none is open.
        /// </summary>
        public static Project Project { get; set; }

        /// <summary>
        /// The open project's file; null when none is open.
        /// </summary>
        public static string FileName
        {
            get { return Project == null ? null : Project.FileName; }
        }
    }
}
