/*
 * Inherits BaseAPI's content-type constants and adds one static, assembly-visible ReportBaseUrl
 * string.
 */
namespace RaldaZa.QD2013.WorkSpace.城建院数据汇总
{
    public class DalrenorReportAPI : BaseAPI
    {
        internal static string ReportBaseUrl;
    }
}
