namespace RaldaZa.QD2013.Core
{
    /// <summary>
    /// Number helpers for the numbering of feature texts.
    /// </summary>
    public static class HelpClass
    {
        /// <summary>
        /// Writes num as Chinese numerals: 12 gives 十二 (小写汉字) or 壹拾贰 (大写汉字), 105 gives
        /// 一百〇五; 数字 gives the plain digits. A negative number gets 负 in front.
        /// </summary>
        public static string SwitchToChinese(int num, NumberType type)
        {
            if (type == NumberType.数字)
            {
                return num.ToString();
            }
            bool upper = type == NumberType.大写汉字;
            string digits = upper ? "零壹贰叁肆伍陆柒捌玖" : "〇一二三四五六七八九";
            string[] units = upper ? new[] { "", "拾", "佰", "仟" } : new[] { "", "十", "百", "千" };
            long value = num;
            if (value == 0)
            {
                return digits[0].ToString();
            }
            string sign = value < 0 ? "负" : "";
            string text = Convert(value < 0 ? -value : value, digits, units);
            if (!upper && text.StartsWith("一十"))
            {
                text = text.Substring(1);
            }
            return sign + text;
        }

        private static string Convert(long value, string digits, string[] units)
        {
            if (value >= 100000000)
            {
                return Convert(value / 100000000, digits, units) + "亿" + Tail(value % 100000000, 100000000, digits, units);
            }
            if (value >= 10000)
            {
                return Convert(value / 10000, digits, units) + "万" + Tail(value % 10000, 10000, digits, units);
            }
            string text = "";
            bool zero = false;
            for (int pos = 3, scale = 1000; pos >= 0; pos--, scale /= 10)
            {
                int digit = (int)(value / scale % 10);
                if (digit == 0)
                {
                    zero = text.Length > 0;
                }
                else
                {
                    if (zero)
                    {
                        text += digits[0];
                        zero = false;
                    }
                    text += digits[digit] + units[pos];
                }
            }
            return text;
        }

        // The part below 万 or 亿; a gap of a whole place gets one 零 (〇) before it.
        private static string Tail(long low, long scale, string digits, string[] units)
        {
            if (low == 0)
            {
                return "";
            }
            return (low < scale / 10 ? digits[0].ToString() : "") + Convert(low, digits, units);
        }
    }
}
