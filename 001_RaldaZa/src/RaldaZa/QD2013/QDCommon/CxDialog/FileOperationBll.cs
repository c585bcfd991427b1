/*
 * Checks whether a file exists, treating a null or empty path as absent.
 */
using System.IO;

namespace RaldaZa.QD2013.QDCommon.CxDialog
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class FileOperationBll
    {
        /// <summary>
        /// 文件是否存在;空路径为不存在
        /// </summary>
        public static bool IsFileExist(string path)
        {
            // The empty check short-circuits, so File.Exists never sees null or "".
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}
