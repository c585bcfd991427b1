using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Settings a navigation view keeps between runs, in the program's settings file (Config.Instance,
    /// section AppSettings).
    /// </summary>
    public static class ConfigHelper
    {
        private const string Section = "AppSettings";

        public static void SetAppSetting(string key, string value)
        {
            Config.Instance.WriteString(Section, key, value);
            Config.Instance.Save();
        }

        /// <summary>
        /// The value kept under key; "" when none is kept.
        /// </summary>
        public static string GetAppSetting(string key)
        {
            return Config.Instance.ReadString(Section, key, "");
        }
    }
}
