using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Where the program keeps its data beside it.
    /// </summary>
    public static class DataPath
    {
        /// <summary>
        /// The local store of downloaded information-price and machine-shift files (and their
        /// catalogue), beside the program.
        /// </summary>
        public static string RootTemp
        {
            get { return Path.Combine(Application.StartupPath, "XxjTemp"); }
        }
    }
}
