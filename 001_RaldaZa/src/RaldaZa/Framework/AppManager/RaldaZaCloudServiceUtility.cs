using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Fetches the templates, calculation rules and specials of the product's cloud service and
    /// keeps them in memory by name.
    /// </summary>
    public static class RaldaZaCloudServiceUtility
    {
        public const String TableTemplatePath = "TableTemplate";
        public const String CalcuRulesPath = "CalcuRules";
        public const String XmlTemplatesPath = "XmlTemplates";
        public const String SpecialsPath = "Specials";

        private static readonly Dictionary<String, String> Documents = new Dictionary<String, String>();

        /// <summary>
        /// Called without a catch on start, so a service that does not answer is written to the
        /// console and the local copies stay in use.
        /// </summary>
        public static void UpdateTableTemplateAndCalcuRules()
        {
            try
            {
                Fetch(TableTemplatePath);
                Fetch(CalcuRulesPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public static void XmlTemplates_PlatformStartGet()
        {
            try
            {
                Fetch(XmlTemplatesPath);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Throws when the service does not answer.
        /// </summary>
        public static void LoadSpecials()
        {
            Fetch(SpecialsPath);
        }

        private static void Fetch(String path)
        {
            var text = CloudServiceClient.Get(CloudServiceClient.ServiceUri(false, path));
            lock (Documents)
            {
                Documents[path] = text;
            }
        }
    }
}
