using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    public partial class ViewExpansionLayoutHelper
    {
        /// <summary>
        /// The layout file of a layout name: SystemData\SystemConfig\TabpageLayout[name] in the folder of
        /// the program's assembly (the program's folder: the same file QdPath.GetTabPageLayoutFile names).
        /// </summary>
        private static string LayoutSettingFile(string layoutName)
        {
            string programFolder = Path.GetDirectoryName(typeof(ViewExpansionLayoutHelper).Assembly.Location);
            return Path.Combine(Path.Combine(Path.Combine(programFolder, "SystemData"), "SystemConfig"),
                "TabpageLayout" + layoutName);
        }
    }
}
