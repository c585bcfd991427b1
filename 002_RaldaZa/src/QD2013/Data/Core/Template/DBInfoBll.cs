
/*
 * Keeps an XElement _config and a configPath string for the template DBInfoBll, plus an internal
 * static self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// DBInfo
    /// </summary>
    public class DBInfoBll
    {
        private  System.Xml.Linq.XElement _config;
        private string configPath;

        internal static DBInfoBll _Instance = null;
    }
}
