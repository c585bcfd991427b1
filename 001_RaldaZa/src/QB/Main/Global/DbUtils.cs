using System.Configuration;
using System.Globalization;

namespace QB.Main.Global
{
    /// <summary>
    /// 默认参数
    /// </summary>
    public static class DbUtils
    {
        /// <summary>
        /// Reads the stored parameter of that name from the application's settings; a missing or
        /// unreadable value gives defaultValue.
        /// </summary>
        public static decimal GetDefaultParam(string name, decimal defaultValue)
        {
            string text = ConfigurationManager.AppSettings[name];
            decimal value;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }
    }
}
