using System.Linq;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The material summary's supply-way names.
    /// </summary>
    public static class ClHzConfig
    {
        /// <summary>
        /// The Chinese part of a supply way given with its code ("甲供:1" gives 甲供; text without a
        /// code is given back as it is).
        /// </summary>
        public static string GetChineseStr(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            string head = new string(text.TakeWhile(c => c >= 0x4E00 && c <= 0x9FFF).ToArray());
            return head.Length > 0 ? head : text;
        }
    }
}
