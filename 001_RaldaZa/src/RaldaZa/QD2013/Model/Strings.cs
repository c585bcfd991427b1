using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单编号、人材机信息文字的字符规则
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// 清单序号中允许的字符类型
        /// </summary>
        public enum CharType
        {
            数字 = 1,
        }

        /// <summary>
        /// 字符的类型：数字为 CharType.数字，其他字符为未定义的 0
        /// </summary>
        public static CharType GetCharType(this char c)
        {
            return c >= '0' && c <= '9' ? CharType.数字 : 0;
        }

        /// <summary>
        /// 文字中是否含有 chars 中的任一字符
        /// </summary>
        public static bool CheckChar(this string value, string chars)
        {
            return value != null && value.IndexOfAny(chars.ToCharArray()) >= 0;
        }

        /// <summary>
        /// 把 pair[0] 换成 pair[1]
        /// </summary>
        public static string Replace(this string value, string[] pair)
        {
            return value.Replace(pair[0], pair[1]);
        }

        /// <summary>
        /// 信息标记，如 "GS" 得 "[GS]"
        /// </summary>
        public static string Qz(this string tag)
        {
            return "[" + tag + "]";
        }

        /// <summary>
        /// 带标记的信息，如 DefaultDeh 与 "GS" 得 "[GS]" + DefaultDeh
        /// </summary>
        public static string Qz(this string value, string tag)
        {
            return tag.Qz() + value;
        }

        /// <summary>
        /// 标记 marker 后到下一个标记前的信息；没有该标记时为 null
        /// </summary>
        public static string S(this string text, string marker)
        {
            if (text == null)
            {
                return null;
            }
            int start = text.IndexOf(marker, System.StringComparison.Ordinal);
            if (start < 0)
            {
                return null;
            }
            start += marker.Length;
            int end = text.IndexOf('[', start);
            return end < 0 ? text.Substring(start) : text.Substring(start, end - start);
        }

        private static readonly StringTexts _instance = new StringTexts();

        /// <summary> 界面与历史记录用的文字 </summary>
        public static StringTexts Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 界面与历史记录用的文字
        /// </summary>
        public class StringTexts
        {
            /// <summary> 修改材料汇总项辅材含量的历史记录名（{0} 为材料编号） </summary>
            public string HLClbz
            {
                get { return "修改辅材含量：{0}"; }
            }

            /// <summary> 合并材料之前的确认（合并后的汇总项按辅材含量计算） </summary>
            public string HlDataInputCheckTip
            {
                get { return "合并后的材料将根据《辅材含量》计算，是否继续？"; }
            }
        }
    }
}
