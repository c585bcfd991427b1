using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    public partial class ViewExpansionLayoutHelper
    {
        /// <summary>
        /// The layout file of a layout name: SystemData\SystemConfig\TabpageLayout[name] under the
        /// program's folder, the same file QdPath.GetTabPageLayoutFile names.
        /// </summary>
        private static string LayoutSettingFile(string layoutName)
        {
            return Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "SystemData"), "SystemConfig"),
                "TabpageLayout" + layoutName);
        }
    }
}
