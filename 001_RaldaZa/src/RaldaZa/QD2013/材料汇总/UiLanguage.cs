/*
 * Returns the English text for any English UI culture, such as en-US or en-GB. Every other
 * culture, zh-CN included, gets the Chinese text.
 */
using System.Globalization;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 界面文字按当前的界面语言取：英文界面取英文，其他取中文
    /// </summary>
    public static class UiLanguage
    {
        public static string getValue(string chinese, string english)
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? english : chinese;
        }
    }
}
