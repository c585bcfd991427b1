/*
 * Keeps a process-wide cache directory, set on first use to the application base directory if
 * never set, and builds fresh cache file names and temporary folders under it. SetCacheDir makes
 * the path end with a backslash, which GetNewCacheFile and GetMyTempPath rely on when appending
 * names.
 */
using System;
using System.IO;
using System.Windows.Interop;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 通用设置
    /// </summary>
    public static class CommonSetting
    {
        // 用于Stream的前缀 - 文件缓冲
        private static string _cachedir = null;
        // 临时文件夹的名称
        private static string _tempPath = "raldaza_framework_temppath_tmp";

        /// <summary>
        /// 获取缓冲目录
        /// *若没有指定缓冲目录，则以应用域基目录为缓冲目录*
        /// </summary>
        /// <returns></returns>
        public static string GetCacheDir()
        {
            if (_cachedir == null)
            {
                SetCacheDir(AppDomain.CurrentDomain.BaseDirectory);
            }
            return _cachedir;
        }

        public static void SetCacheDir(string path)
        {
            _cachedir = path;
            // An empty path throws IndexOutOfRangeException here, and a null path
            // NullReferenceException.
            if (_cachedir[_cachedir.Length - 1] != '\\')
            {
                _cachedir += '\\';
            }
        }

        /// <summary>
        /// 获取一个新的缓冲文件名
        /// </summary>
        /// <returns></returns>
        public static string GetNewCacheFile()
        {
            // Only a name is produced and no file is created, so the loop guards only against
            // files already on disk.
            var filename = GetCacheDir() + Guid.NewGuid().ToString();
            while (File.Exists(filename))
            {
                filename = GetCacheDir() + Guid.NewGuid().ToString();
            }
            return filename;
        }

        /// <summary>
        /// 获取一个新的缓冲流
        /// </summary>
        /// <returns></returns>
        public static Stream GetNewCacheStream()
        {
            // A MemoryStream, not tied to the cache directory.
            return new MemoryStream();
        }

        /// <summary>
        /// 获取当前工程的临时目录
        /// </summary>
        /// <returns></returns>
        public static string GetMyTempPath()
        {
            var dir = GetCacheDir() + _tempPath;
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// 获取新的临时目录
        /// </summary>
        /// <returns></returns>
        public static string GetNewMyTempPath()
        {
            var dir = GetMyTempPath() + "\\" + Guid.NewGuid().ToString();
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        public static void ClearMyTempPath()
        {
            // GetMyTempPath recreates the folder first, so there is always one to delete; the
            // recursive delete removes every folder made by GetNewMyTempPath.
            Directory.Delete(GetMyTempPath(), true);
        }
    }
}
