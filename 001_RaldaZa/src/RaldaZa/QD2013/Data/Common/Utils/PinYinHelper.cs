using System;
using System.Text;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 拼音。(列出了3755个常用汉字)
    /// </summary>
    public class PinYinHelper
    {
        
        private static readonly string[][] _Allhz =
        {
            new string[]{"吖"}, new string[]{"八"}, new string[]{"嚓"}, new string[]{"咑"}, new string[]{"妸"},new string[]{"发"}, new string[]{"旮"}, new string[]{"铪"}, new string[]{"丌"}, new string[]{"咔"},
            new string[]{"垃"}, new string[]{"嘸"}, new string[]{"旯"}, new string[]{"吂"}, new string[]{"噢"},new string[]{"妑"}, new string[]{"七"}, new string[]{"呥"}, new string[]{"仨"}, new string[]{"他"},       
            new string[]{"屲"}, new string[]{"屮"},　new string[]{"夕"}, new string[]{"丫"}, new string[]{"帀"}
        };

        /// <summary>
        /// Entries are read in pairs as half-open ranges [pyValue[k], pyValue[k+1]). The table must
        /// stay ascending. The last entry, 55290, only ends the Z range.
        /// </summary>
        private static readonly int[] pyValue = new int[]{ 
            45217,
            45253,
            45761,
            46318,
            46826,
            47010,
            47297,
            47614,
            48119,
            49062,
            49324,
            49896,
            50371,
            50614,
            50622,
            50906,
            51387,
            51446,
            52218,
            52698,
            52980,
            53689,
            54481,
            55290};

        /// <summary>
        /// pyName[k] is the letter for range k, so the two tables must stay aligned by index.
        /// </summary>
        private static readonly string[] pyName = new string[]{ 
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "W",
            "X",
            "Y",
            "Z"};

        /// <summary>
        /// 简拼(只取汉字的开头字母)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string FirstLetterGo(string str)
        {
            //特殊处理符号。
            //将其他引号“”和‘’统一成引号"和'。
            //将；；全角与半角的分号统一。
            //将空格去掉。
            //对这三个特殊符号不做转换处理。
            str = str.Replace("“", "\"");
            // All replacements happen before len is taken, so indexes in the loop refer to the
            // normalized string.
            str = str.Replace("”", "\"");
            str = str.Replace("‘", "'");
            str = str.Replace("’", "'");
            str = str.Replace(";;", ";");
            // Only plain spaces are removed. Other whitespace is passed on to QuanPinGo.
            str = str.Replace(" ", "");

            int len = str.Length;
            string r = "";
            for (int j = 0; j < len; j++)
            {
                //特殊处理“；；”
                if (j + 1 < len &&
                    ((str.Substring(j, 1) == "‘" && (str.Substring(j + 1, 1) == "'")) ||
                    (str.Substring(j, 1) != "’" && (str.Substring(j + 1, 1) == "\""))))
                {
                    r += str.Substring(j, 1);
                    j++;
                }
                else
                {
                    // Only the first character of the QuanPinGo result is kept. If a character
                    // matches no range the result is empty, and the character itself is kept.
                    r += "" + (QuanPinGo(str.Substring(j, 1)) + str.Substring(j, 1))[0];
                }
            }
            return r;
        }

        /// <summary>
        /// 全拼
        /// </summary>
        /// <param name="hzString"></param>
        /// <returns></returns>
        public static string QuanPinGo(string hzString)
        {
            string retVal = "";
            // The ranges below are GB2312 codes, so the text is encoded as GB2312 whatever the
            // system locale.
            byte[] bytes1 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(hzString);
            int i;
            for (int j = 0; j < bytes1.Length; j++)
            {
                byte byte1 = bytes1[j];
                string str;
                // A byte above 128 starts a two-byte character, and the next byte is joined to it.
                // For example, bytes 0xB0 and 0xA1 give i = 176*256 + 161 = 45217. A byte of
                // exactly 128 takes the single-byte branch.
                if (byte1 > 128)
                {
                    i = (byte1 & 0xFF) << 8 | bytes1[j + 1] & 0xFF;//字符转码
                    j++;
                }
                else
                {
                    //表示为西文字符或半角字符
                    retVal += "" + (char)byte1;
                    i = byte1;
                }
                // There is no break, but the ranges do not overlap, so at most one letter is added
                // per character. Characters outside every range add nothing.
                for (int k = 0; k < 23; k++)
                {
                    if (i >= pyValue[k] && i < pyValue[k + 1])
                    {
                        str = pyName[k];
                        retVal += str;
                    }
                }
            }
            return retVal;
        }

    }

}
