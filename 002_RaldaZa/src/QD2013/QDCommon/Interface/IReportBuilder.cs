/*
 * Report builder contract: three ReportIt overloads that each take a style mode and a destination
 * path, two of them also taking a report list and optional output options, plus Close.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon.Interface
{
    /// <summary>
    /// 报表构建接口
    /// </summary>
    public interface IReportBuilder
    {
        void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, Dictionary<string, string> outputopt = null);

        /// <summary>
        /// Like the overload above but with an integer output kind; outputopt is null when omitted.
        /// </summary>
        void ReportIt(IEnumerable<string> reports, string styleMode, string destPath, int outKind, Dictionary<string, string> outputopt = null);
        /// <summary>
        /// 打印/输出OOXml表格
        /// </summary>
        /// <param name="styleMode">打印样式，2010/2003</param>
        /// <param name="destPath">目标表格文件路径</param>
        void ReportIt(string styleMode, string destPath);

        void Close();




    }
}
