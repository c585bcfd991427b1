
/*
 * Keeps an XElement _config and a configPath string for TemplateFolderBll, plus an internal static
 * self slot.
 */
namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// TemplateFolder
    /// </summary>
    public class TemplateFolderBll
    {
        private System.Xml.Linq.XElement _config;
        private string configPath;
        internal static TemplateFolderBll _Instance = null;
    }
}
