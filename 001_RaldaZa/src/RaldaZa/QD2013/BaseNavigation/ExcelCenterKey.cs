/*
 * Shared constants that name the list's columns and mark special values, plus tables that turn
 * full-width characters in coefficient text into half-width ones. A coefficient below
 * TolfloatValue, such as 5e-7, counts as not taken. When both tables are applied, "２×３" becomes
 * "2*3", because "×" and "＊" both map to "*". ReturnAllKey is a unique object, so only a reference
 * check against this instance matches it.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额选择列表的列名与取值约定：编号、名称、单位、工程量、价格、结算值、数量各列，未设值的标记，
    /// 已展开目录结点的标记，系数比较的容差，以及规范系数文字时替换的全角字符。
    /// </summary>
    public static class ExcelCenterKey
    {
        public const string Bh = "BH";
        public const string Mc = "MC";
        public const string UnitOfMeasurement = "DW";
        public const string SystemNd = "ID";
        public const string Gcl = "GCL";
        public const string Jg = "JG";
        public const string Jsz = "JSZ";
        public const string Sl = "SL";

        /// <summary>
        /// 工程中用到、但没有用量的定额在工程量、价格、结算值列显示的标记
        /// </summary>
        public const string LsgkjNotSetValue = "-";

        /// <summary>
        /// 系数比较的容差：小于它的系数视为没有取到
        /// </summary>
        public const double TolfloatValue = 1e-6;

        /// <summary>
        /// 已取过明细的目录结点的 Tag
        /// </summary>
        public static readonly object ReturnAllKey = new object();

        /// <summary>
        /// 系数文字中逐字替换的全角数字
        /// </summary>
        public static readonly Dictionary<string, string> ReplaceBase34 = new Dictionary<string, string>
        {
            { "０", "0" }, { "１", "1" }, { "２", "2" }, { "３", "3" }, { "４", "4" },
            { "５", "5" }, { "６", "6" }, { "７", "7" }, { "８", "8" }, { "９", "9" }
        };

        /// <summary>
        /// 系数文字中替换成半角的全角标点
        /// </summary>
        public static readonly Dictionary<string, string> ReplaceBjdh40 = new Dictionary<string, string>
        {
            { "．", "." }, { "，", "," }, { "（", "(" }, { "）", ")" }, { "＊", "*" }, { "×", "*" }, { "／", "/" }
        };
    }
}
