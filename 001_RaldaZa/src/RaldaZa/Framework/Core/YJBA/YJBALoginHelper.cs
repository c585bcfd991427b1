using System;
using System.IO;
using System.Xml.Linq;
using RaldaZa.QD2013.WorkSpace.工程目录;

namespace RaldaZa.Framework.Core.YJBA
{
    /// <summary>
    /// The performance-filing settings kept for the user: the catalog coding mode, read from the
    /// user's XML config file on first use and written back by AppSetXmlConfig. The mode is
    /// stored as the enum's integer text ("0", "1", "2"); a missing or unreadable file gives
    /// Handwork.
    /// </summary>
    public static class YJBALoginHelper
    {
        /// <summary>
        /// The XML config file: YJBAConfig.xml in the program's folder of the user's local
        /// application data.
        /// </summary>
        public static string XmlConfigPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "YJBAConfig.xml");

        private static CatalogBmFrm.CatalogBmfs? _catalogBmfs;

        public static CatalogBmFrm.CatalogBmfs CatalogBmfs
        {
            get
            {
                if (!_catalogBmfs.HasValue)
                    _catalogBmfs = ReadCatalogBmfs();
                return _catalogBmfs.Value;
            }
            set { _catalogBmfs = value; }
        }

        /// <summary>
        /// Writes the settings to the XML config file.
        /// </summary>
        public static void AppSetXmlConfig()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(XmlConfigPath));
            new XElement("YJBA",
                new XElement("CatalogBmfs", ((int)CatalogBmfs).ToString())).Save(XmlConfigPath);
        }

        private static CatalogBmFrm.CatalogBmfs ReadCatalogBmfs()
        {
            try
            {
                if (File.Exists(XmlConfigPath))
                {
                    int value;
                    XElement element = XElement.Load(XmlConfigPath).Element("CatalogBmfs");
                    if (element != null && int.TryParse(element.Value, out value)
                        && Enum.IsDefined(typeof(CatalogBmFrm.CatalogBmfs), value))
                        return (CatalogBmFrm.CatalogBmfs)value;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return CatalogBmFrm.CatalogBmfs.Handwork;
        }
        /// <summary>
        /// Signs in to the performance-filing service with the account through the sign-in
        /// library. No answer, or one this program does not know, is a refusal (its text, if any,
        /// is the message).
        /// </summary>
        public static YJBAResult Login(LoginConfig config, string userName, string password)
        {
            string answer = RaldaZa.Framework.Core.NORDAVEL.WebHttpStatus.Post(config.Url,
                "user=" + Uri.EscapeDataString(userName ?? "") + "&password=" + Uri.EscapeDataString(password ?? "")
                + "&projectCode=" + Uri.EscapeDataString(config.ProjectCode ?? ""));
            return new YJBAResult
            {
                IsSuccess = false,
                Message = string.IsNullOrEmpty(answer) ? "业绩备案服务没有回应。" : answer,
            };
        }
    }
}
