/*
 * Gives the configuration folder under the application's startup directory. It ends with a
 * separator, so a file name can be appended directly.
 */
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 公共定义
    /// </summary>
    public static class PubDefineCs
    {
        /// <summary>
        /// 资料(配置文件)所在目录,以目录分隔符结尾
        /// </summary>
        public static string zlPlace
        {
            // This is recomputed on each read and never cached.
            get { return Path.Combine(Application.StartupPath, "Config") + Path.DirectorySeparatorChar; }
        }
    }
}
