using System.Windows.Forms;

namespace RaldaZa.QD2013.Main.IO.ImExport
{
    public static class ImExportToolManager
    {
        /// <summary>
        /// The import/export tool of a menu item: it runs that item's command.
        /// </summary>
        public static ImportExportManager NewEXportTool(ToolStripItem tool)
        {
            return new ImportExportManager(tool);
        }
    }
}
