/*
 * Converts full-width characters to their ASCII counterparts. Null input gives null, and
 * characters outside the full-width ranges are left as they are.
 */
namespace RaldaZa.QdParametric
{
    static class StringExtensions
    {
        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string ToDBC(this string input)
        {
            if (input == null)
            {
                return null;
            }
            var chars = input.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                // U+3000, the ideographic space, becomes an ordinary space.
                if (chars[i] == 12288)
                {
                    chars[i] = (char)32;
                    continue;
                }
                // U+FF01 to U+FF5E map one to one onto U+0021 to U+007E by subtracting 65248, e.g.
                // full-width 'Ａ' (65313) becomes 'A' (65).
                if (chars[i] > 65280 && chars[i] < 65375)
                {
                    chars[i] = (char)(chars[i] - 65248);
                }
            }
            return new string(chars);
        }
    }
}
