/*
 * Maps a local-file kind to its path under the program's startup directory.
 */
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.NORDAVEL
{
    /// <summary>
    /// 认证用到的本地文件
    /// </summary>
    public enum FileType
    {
        /// <summary>试用版账户的本地库</summary>
        LocalDbPath
    }

    public static class FileOpera
    {
        /// <summary>
        /// 本地文件的路径：试用版账户的本地库为程序目录 SystemData\SystemConfig 下的 LocalUser.db
        /// </summary>
        public static string GetPathStrByType(FileType type)
        {
            // FileType has a single value and the argument is not read, so every call returns
            // StartupPath\SystemData\SystemConfig\LocalUser.db.
            return Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "SystemData"), "SystemConfig"), "LocalUser.db");
        }
    }
}
