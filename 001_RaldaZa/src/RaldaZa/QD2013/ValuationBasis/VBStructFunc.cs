/*
 * Gives the SystemData folder under the application base directory, ending in a separator so
 * relative names append directly.
 */
using System;
using System.IO;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// 系统路径：程序目录下的 SystemData 文件夹（以分隔符结尾，调用方直接接上相对路径）
    /// </summary>
    public static class VBStructFunc
    {
        public static string GetSysPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData") + Path.DirectorySeparatorChar;
        }
    }
}
