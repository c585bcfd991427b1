/*
 * Holds one process-wide IReportExcelServiceFactory, which callers set and read through Factory.
 * It stays null until it is assigned.
 */
namespace QB.Core.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class ReportExcelServiceBuilder
    {
        private static IReportExcelServiceFactory _factory;
        /// <summary>
        /// Excel配置表
        /// </summary>
        public static IReportExcelServiceFactory Factory { get { return _factory; } set { _factory = value; } }
    }
}
