/*
 * Gives the folder SystemData\SystemConfig\ExcelConfig under the program's base directory, rebuilt
 * on every read.
 */
using System;
using System.IO;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// 装材表格导入的配置：表头格式模板（名称.xls）所在的目录
    /// </summary>
    internal static class Config
    {
        public static string ConfigPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "ExcelConfig"); }
        }
    }
}
