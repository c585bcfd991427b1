/*
 * Builds the absolute path of the import header config under the application's base directory, so
 * it does not depend on the working directory.
 */
using System;
using System.IO;

namespace RaldaZa.QD2013.Properties
{
    /// <summary>
    /// 装材表格导入的表头格式配置文件（SystemData/SystemConfig/ExcelHeardConfig.xml）
    /// </summary>
    internal static class Resources
    {
        internal static string ExcelHeardConfig
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", "ExcelHeardConfig.xml"); }
        }
    }
}
