/*
 * Private to BillRationNavigationFrm: one static ConfigurationManager, created when the class is
 * first used, owns a single VersionConfig whose two flags start false.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class BillRationNavigationFrm
    {
        /// <summary>
        /// 清单定额指引读的版本设置
        /// </summary>
        private class ConfigurationManager
        {
            private static readonly ConfigurationManager _instance = new ConfigurationManager();

            public static ConfigurationManager Instance
            {
                get { return _instance; }
            }

            /// <summary>
            /// The field is readonly, so every caller sees the same VersionConfig, and a flag
            /// change is seen by all form instances.
            /// </summary>
            private readonly VersionConfig _versionConfig = new VersionConfig();

            public VersionConfig VersionConfig
            {
                get { return _versionConfig; }
            }
        }

        /// <summary>
        /// 版本设置：是否支持合规清单、是否为包模式（清单条目以“(包)包名:条目名称”给出）；都不开
        /// </summary>
        private class VersionConfig
        {
            public bool IsSupperComplianceList { get; set; }

            public bool IsWrapMode { get; set; }
        }
    }
}
