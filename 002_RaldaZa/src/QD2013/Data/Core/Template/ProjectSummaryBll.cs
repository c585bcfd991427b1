
/*
 * Keeps an XElement _config and a configPath string for ProjectSummaryBll, plus a private static
 * self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// ProjectSummary
    /// </summary>
    public class ProjectSummaryBll
    {
        private  System.Xml.Linq.XElement _config;
        private  string configPath;

        private static ProjectSummaryBll _Instance = null;
    }
}
