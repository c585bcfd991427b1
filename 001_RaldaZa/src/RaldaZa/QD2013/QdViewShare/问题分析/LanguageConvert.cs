namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// The language of the standards' names, from the program's language setting.
    /// </summary>
    public static class LanguageConvert
    {
        /// <summary>
        /// The setting as given, or 中文 when none is set.
        /// </summary>
        public static string GetLanguage(string config)
        {
            return string.IsNullOrWhiteSpace(config) ? "中文" : config.Trim();
        }
    }
}
