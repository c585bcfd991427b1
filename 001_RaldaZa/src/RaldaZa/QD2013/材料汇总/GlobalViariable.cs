/*
 * Builds a path under a SystemData folder in the application's base directory. "X" gives
 * BaseDirectory/SystemData/X, and null gives the folder itself.
 */
using System;
using System.IO;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 程序的设置目录
    /// </summary>
    public static class GlobalViariable
    {
        /// <summary>
        /// 程序目录下的设置目录（subPath 为其下的子目录，空为设置目录本身）
        /// </summary>
        public static string 指定汇总比例标准工程工料机名称ENT(string subPath)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", subPath ?? string.Empty);
        }
    }
}
