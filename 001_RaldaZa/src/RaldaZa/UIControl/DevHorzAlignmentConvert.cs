/*
 * Converts HorzAlignment values to and from fixed Chinese display labels, and each of the four
 * named values round-trips through ToString and ToEnum.
 */
using DevExpress.Utils;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 针对 DevExpress 控件使用的HorzAlignment方向类型的转换类。
    /// </summary>
    public static class DevHorzAlignmentConvert
    {
        /// <summary>
        /// 将 HorzAlignment 类型的枚举值转换成字符串。
        /// </summary>
        /// <param name="horzAlignment">要转换成的字符串类型</param>
        /// <returns>转换好的字符串值</returns>
        public static string ToString(HorzAlignment horzAlignment)
        {
            switch (horzAlignment)
            {
                case HorzAlignment.Center: { return "居中"; }
                case HorzAlignment.Default: { return "默认"; }
                case HorzAlignment.Far: { return "远端"; }
                case HorzAlignment.Near: { return "近端"; }
                // Any other value gets a placeholder label that ToEnum does not recognise, so it
                // comes back as Default.
                default: { return "(未知类型)"; }
            }
        }

        public static HorzAlignment ToEnum(string horzAlignment)
        {
            switch (horzAlignment)
            {
                case "居中": { return HorzAlignment.Center; }
                case "默认": { return HorzAlignment.Default; }
                case "远端": { return HorzAlignment.Far; }
                case "近端": { return HorzAlignment.Near; }
                // Unrecognised text, null included, becomes Default.
                default: { return HorzAlignment.Default; }
            }
        }

        public static HorzAlignment StringToHorzAlignment(this string alignment)
        {
            // Extension form of ToEnum, so a label can be converted with
            // alignment.StringToHorzAlignment().
            return ToEnum(alignment);
        }
    }
}
