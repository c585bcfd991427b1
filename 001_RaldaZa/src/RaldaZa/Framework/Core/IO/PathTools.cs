using System.IO;

namespace RaldaZa.Framework.Core.IO
{
    /// <summary>
    /// Paths of files the program writes.
    /// </summary>
    public static class PathTools
    {
        /// <summary>
        /// Makes the folder of a file path exist and returns the full path.
        /// </summary>
        public static string CreateFilePath(string path)
        {
            string fullPath = Path.GetFullPath(path);
            string folder = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return fullPath;
        }
    }

    /// <summary>
    /// Files the program removes.
    /// </summary>
    public static class FileTools
    {
        /// <summary>
        /// Deletes a file when it is there.
        /// </summary>
        public static void Delete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
