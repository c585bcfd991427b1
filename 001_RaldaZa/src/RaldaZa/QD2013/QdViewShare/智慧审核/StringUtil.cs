/*
 * Parses "R-G-B" text into a Color. It tries the default text next and gives Color.Empty when
 * neither parses.
 */
using System.Drawing;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 字符串转换
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// "R-G-B" 形式的颜色(如 "255-0-0")；text 不是这种形式时取 defaultText
        /// </summary>
        public static Color String2Color(string text, string defaultText)
        {
            Color color;
            if (TryParse(text, out color) || TryParse(defaultText, out color))
            {
                return color;
            }
            return Color.Empty;
        }

        private static bool TryParse(string text, out Color color)
        {
            color = Color.Empty;
            var parts = (text ?? "").Split('-');
            int r, g, b;
            // Needs exactly three dash-separated integers, each from 0 to 255. "255-0" and
            // "256-0-0" fail, and null is treated as empty, so it fails instead of throwing.
            if (parts.Length != 3 || !int.TryParse(parts[0], out r) || !int.TryParse(parts[1], out g) || !int.TryParse(parts[2], out b)
                || r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255)
            {
                return false;
            }
            // The three-value FromArgb makes the color fully opaque.
            color = Color.FromArgb(r, g, b);
            return true;
        }
    }
}
