using System.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// The program's default folders.
    /// </summary>
    public static class DefaultDir
    {
        /// <summary>
        /// The cache folder under the user's temp folder; created when missing.
        /// </summary>
        public static string TempCacheDir
        {
            get
            {
                string dir = Path.Combine(Path.GetTempPath(), "RaldaZa", "Cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// The path in the cache folder for a file of the given name (folders in the name are
        /// dropped), so one name always maps to the same cache file.
        /// </summary>
        public static string GetNameOfTempCacheFileByExt(string fileName)
        {
            return Path.Combine(TempCacheDir, Path.GetFileName(fileName.Replace('/', Path.DirectorySeparatorChar)));
        }
    }
}
