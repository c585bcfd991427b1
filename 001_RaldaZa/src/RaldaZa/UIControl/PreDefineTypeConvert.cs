/*
 * Converts UnboundColumnType values to and from fixed Chinese display labels. The seven listed
 * values round-trip through ToString and ToEnum, and anything else ends up as Bound.
 */
using System;
using DevExpress.Data;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 针对 DevExpress 控件使用的UnboundColumnType无绑定列类型转换类。
    /// </summary>
    public static class PreDefineTypeConvert
    {
        /// <summary>
        /// 将 UnboundColumnType 类型的枚举值转换成字符串。
        /// </summary>
        /// <param name="unboundType">要转换成的字符串类型</param>
        /// <returns>转换好的字符串值</returns>
        public static string ToString(UnboundColumnType unboundType)
        {
            switch (unboundType)
            {
                case UnboundColumnType.Integer: { return "整数"; }
                case UnboundColumnType.String: { return "字符串"; }
                case UnboundColumnType.Object: { return "对象"; }
                case UnboundColumnType.Boolean: { return "布尔"; }
                case UnboundColumnType.Bound: { return "绑定"; }
                case UnboundColumnType.DateTime: { return "日期时间"; }
                case UnboundColumnType.Decimal: { return "十进制小数"; }
                // Unlisted values give an empty string, which ToEnum turns into Bound.
                default: { return ""; }
            }
        }

        public static UnboundColumnType ToEnum(string unboundType)
        {
            // Only an exact match against the labels that ToString produces is recognised, so a
            // label with extra spaces is not.
            switch (unboundType)
            {
                case "整数": { return UnboundColumnType.Integer; }
                case "字符串": { return UnboundColumnType.String; }
                case "对象": { return UnboundColumnType.Object; }
                case "布尔": { return UnboundColumnType.Boolean; }
                case "绑定": { return UnboundColumnType.Bound; }
                case "日期时间": { return UnboundColumnType.DateTime; }
                case "十进制小数": { return UnboundColumnType.Decimal; }
                // Unknown, empty or null text falls back to Bound, the same result the label for
                // Bound gives, so the two cases cannot be told apart after conversion.
                default: { return UnboundColumnType.Bound; }
            }
        }
    }
}
