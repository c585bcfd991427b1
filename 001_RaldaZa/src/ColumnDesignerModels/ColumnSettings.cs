/*
 * Holds three text settings for a column: a caption, an editor type and editor parameters.
 */
namespace ColumnDesignerModels
{
    internal class ColumnSettings
    {
        public string CustomizationCaption { get; set; }

        public string EditorType { get; set; }

        public string EditorParameters { get; set; }
    }
}
