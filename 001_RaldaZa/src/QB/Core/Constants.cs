namespace QB.Core
{
    /// <summary>
    /// QB's fixed names.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 单价: the format of an item priced by quantity × unit price (总价: priced as a whole).
        /// </summary>
        public const string PriceFormat = "单价";
        public const string TotalFormat = "总价";

        /// <summary>
        /// The project file's extension, which is also the name of the data entry inside it.
        /// </summary>
        public const string PROJECTDATA_ENTRY = ".qbproj";

        /// <summary>
        /// The names the evaluations' report templates are embedded under.
        /// </summary>
        public static class ResourceName
        {
            public const string ReportCatalogTemplate = "QB.Core.Reports.CatalogReport.xml";
            public const string BJUtyReportTemplate = "QB.Core.Reports.BJUtyReport.xml";
            public const string NonCompeteFeeReportTemplate = "QB.Core.Reports.NonCompeteFeeReport.xml";
            public const string ReportQDTemplate = "QB.Core.Reports.QDReport.xml";
            public const string ReportBJNegetiveTemplate = "QB.Core.Reports.BJNegetiveReport.xml";
            public const string MItemReportTemplate = "QB.Core.Reports.MItemReport.xml";
            public const string MMaterailReportTemplate = "QB.Core.Reports.MMaterailReport.xml";
        }

        public static class UserSettingsKey
        {
            public const string CustomReportConfigSetting = "CustomReportConfigSetting";
        }
    }

    /// <summary>
    /// Hands a report template to the report engine: an embedded template is written out to a
    /// file of its name in the temporary folder and that file's path is returned; a name
    /// embedded nowhere is returned as it is.
    /// </summary>
    public static class Infragistics_Bridge
    {
        public static string RegisterTemplate(string resourceName)
        {
            System.Reflection.Assembly assembly = typeof(Infragistics_Bridge).Assembly;
            using (System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    return resourceName;
                string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), resourceName);
                using (System.IO.FileStream file = System.IO.File.Create(path))
                {
                    stream.CopyTo(file);
                }
                return path;
            }
        }
    }
}
