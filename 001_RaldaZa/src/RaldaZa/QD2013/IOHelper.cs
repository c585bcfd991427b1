using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// File kinds the open command tells apart.
    /// </summary>
    public static class IOHelper
    {
        /// <summary>
        /// The extension of a project template (the new-project templates are project files,
        /// Document1.DefModeTemplate and FreeModeTemplate).
        /// </summary>
        public const string TemplateExtension = FileExtension.Document_Ex;
    }
}
