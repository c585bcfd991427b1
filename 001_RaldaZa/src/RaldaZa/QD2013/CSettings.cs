namespace RaldaZa.QD2013
{
    /// <summary>
    /// The program's settings that the project checks read: the add-in settings.
    /// </summary>
    public static class CSettings
    {
        private static readonly AddinSetting addinSetting = new AddinSetting();

        public static AddinSetting AddinSetting
        {
            get { return addinSetting; }
        }
    }

    /// <summary>
    /// Add-in settings: the template files for key-equipment bills and rations and the limits their rebuild uses.
    /// </summary>
    public class AddinSetting
    {
        /// <summary> 定额模板文件 </summary>
        public string DemxmbPath { get; set; }

        /// <summary> 清单特征模板文件 </summary>
        public string QdtzmbPath { get; set; }

        public int MaxRationCount { get; set; }

        public int MaxRationRationCount { get; set; }

        public int MaxListingCount { get; set; }

        public int MaxListingRationCount { get; set; }

        /// <summary>
        /// 相关调整项目列表: the file adjustments (文件调整) the settings bring to projects; those with a
        /// fee-rate adjustment are what the file-adjustment problem looks at.
        /// </summary>
        public System.Collections.Generic.List<RaldaZa.QD2013.QDBusiness.WjtzXm> XGTZXMLB { get; } = new System.Collections.Generic.List<RaldaZa.QD2013.QDBusiness.WjtzXm>();
        /// <summary> 清单计算模式文件: the fee-template file the template mend reads (a file beside the program) </summary>
        public string QdtJsmsl { get; set; }
    }
}
