/*
 * Keeps static path state: a last file path, a last specialty name and the app path.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDCommon.Configs;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 软件路径
    /// </summary>
    public abstract class QdPath
    {
        /// <summary>
        /// Public static fields, so any code can read or overwrite them.
        /// </summary>
        public static string LastFilePath;
        public static string LastSpecialtyName;

        private static string _appPath;
    }
}
