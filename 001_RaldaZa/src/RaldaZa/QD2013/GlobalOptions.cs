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

        /// <summary> 加特征内容时只加到清单（显示单价的项目）的选项名 </summary>
        public const string ProjectAddContentShowUnitPrice = "ProjectAddContentShowUnitPrice";

        /// <summary> 工作内容也加到自动生成的定额项的选项名 </summary>
        public const string WorkEtContentContainsQuotas = "WorkEtContentContainsQuotas";

        /// <summary> 工程合计保留的小数位数；没有设置时为 2 </summary>
        public static int ProjectTotalValueOfRetainedDecimalPlaces
        {
            get { return GetIntGlobalValue("ProjectTotalValueOfRetainedDecimalPlaces") > 0 ? GetIntGlobalValue("ProjectTotalValueOfRetainedDecimalPlaces") : 2; }
        }

        /// <summary> 是非选项的值；没有设置或不是 true/1 时为 false </summary>
        public static bool GetBooleanGlobalValue(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            bool b;
            return value == "1" || (bool.TryParse(value, out b) && b);
        }

        /// <summary> 算表达式 expression 的值，按 TotalNumberOfDecimalPlaces 位小数四舍五入成文字；算不出时抛出 </summary>
        public static string CalExpression(string expression, int TotalNumberOfDecimalPlaces)
        {
            object value = new System.Data.DataTable().Compute(expression, null);
            return System.Math.Round(System.Convert.ToDecimal(value), TotalNumberOfDecimalPlaces).ToString();
        }

        /// <summary> 显示设置等路径选项（名 → 值） </summary>
        public static System.Collections.Generic.Dictionary<string, string> PathDataMap { get; } = new System.Collections.Generic.Dictionary<string, string>();
    }
}
