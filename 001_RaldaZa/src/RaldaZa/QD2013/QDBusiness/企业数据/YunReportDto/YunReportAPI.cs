using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto
{
    /// <summary>
    /// A report scheme of the enterprise's cloud reports (a set of report templates).
    /// </summary>
    public class ReportScheme
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// One cloud report template of a scheme.
    /// </summary>
    public class ReportItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
    }
}

namespace RaldaZa.QD2013.QDBusiness.企业数据.数据编制平台
{
    using RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto;

    /// <summary>
    /// The enterprise data platform's cloud reports: the report schemes of the product, their report
    /// templates, and the download of the templates chosen. Every call needs the enterprise
    /// sign-in, which this build does not hold (the enterprise data client stays out, see
    /// LeftOut.props): each call is refused, gives null or false, and says why.
    /// </summary>
    public class YunReportAPI
    {
        public const string NotSignedIn = "未登录企业账号，无法连接云报表服务。";

        public List<ReportScheme> GetReportSchemes(string productCode, out string error)
        {
            error = Refusal();
            return null;
        }

        public List<ReportItem> GetReports(string schemeId, out string error)
        {
            error = Refusal();
            return null;
        }

        /// <summary>
        /// Downloads the templates into the folder; false (and why) when they could not be had.
        /// </summary>
        public bool Download(IEnumerable<ReportItem> items, string directory, out string error)
        {
            error = Refusal();
            return false;
        }

        private static string Refusal()
        {
            return NotSignedIn;
        }
    }
}
