/*
 * Gives the program's base directory with any trailing slash or backslash removed, ready for a
 * separator and a file name.
 */
using System;

namespace RaldaZa.Utility
{
    /// <summary>
    /// 配置文件的位置
    /// </summary>
    public static class IniConfigHelper
    {
        /// <summary>
        /// 程序配置所在的目录：程序所在目录（不带结尾的分隔符）
        /// </summary>
        public static string AppSettingDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }
    }
}
