using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Main.IO.ImExport
{
    /// <summary>
    /// Imports a project file handed over by another program (AppWorkspace's WM_COPYDATA "importch:",
    /// "importsq:"): the file is opened in a new workspace and the command of the tool's menu item
    /// (导出为清单计价, 导出为定额计价) is run on it.
    /// </summary>
    public class ImportExportManager
    {
        private readonly ToolStripItem _tool;

        public ImportExportManager(ToolStripItem tool)
        {
            _tool = tool;
        }

        /// <summary>
        /// False when the file is missing or does not open.
        /// </summary>
        public bool Import(string gongHao, string fileName)
        {
            fileName = fileName.Trim();
            if (!File.Exists(fileName) || !Global.AppWorkspace.OpenFileInNewWorkspace(fileName))
            {
                return false;
            }
            return Global.AppWorkspace.InvokeAction(_tool.Tag ?? _tool.Name);
        }
    }
}
