using RaldaZa.QD2013.QDCommon;
using System.IO;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Folders of the material libraries the navigation views read.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// The folder of the user's material libraries (ExcelMat beside the program's settings file).
        /// </summary>
        public static string GetExcelMatDir()
        {
            return Path.Combine(Path.GetDirectoryName(Config.Instance.ConfigPath), "ExcelMat");
        }

        /// <summary>
        /// Creates the folder when it is not there yet.
        /// </summary>
        public static void CreateDirOnlyNeed(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
