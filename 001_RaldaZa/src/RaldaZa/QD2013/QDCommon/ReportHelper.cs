/*
 * Holds report state in static properties anyone can set: an IReportFactory and a pending path.
 * Neither is initialized here, so both start null.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    public static class ReportHelper
    {
        public static IReportFactory Factory { get; set; }

        /// <summary>
        /// 导出报表后定位（打开目录并选中文件）使用的路径。
        /// </summary>
        public static string PendingLocateReportPath { get; set; }
    }
}
