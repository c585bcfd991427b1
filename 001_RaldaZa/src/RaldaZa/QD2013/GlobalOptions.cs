using System.Configuration;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 程序的全局选项(程序配置文件 appSettings 中的值)
    /// </summary>
    public static class GlobalOptions
    {
        /// <summary>
        /// 建设管理费率(%)
        /// </summary>
        public const string ConstructionManagementRatesRate = "ConstructionManagementRatesRate";

        /// <summary>
        /// 税率(%)
        /// </summary>
        public const string TaxesRate = "TaxesRate";

        /// <summary>
        /// 主材价格预测的 m、n 比例(%)
        /// </summary>
        public const string NotKnownM = "NotKnownM";
        public const string NotKnownN = "NotKnownN";

        /// <summary>
        /// 选项的整数值; 没有设置或不是整数时为 0
        /// </summary>
        public static int GetIntGlobalValue(string key)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : 0;
        }

        /// <summary> 工作特征内容的浮动费率（%）的选项名 </summary>
        public const string FeaturesContentPreferenceFloatRate = "FeaturesContentPreferenceFloatRate";

        /// <summary> 程序是否为该版本（version 为版本号）；本程序不分版本 </summary>
        public static bool ShowVersion(string version)
        {
            return false;
        }

        /// <summary> 数值选项的值；没有设时为 0 </summary>
        public static float GetSngGlobalValue(string key)
        {
            float value;
            return float.TryParse(ConfigurationManager.AppSettings[key], out value) ? value : 0;
        }
    }
}
