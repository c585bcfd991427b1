using System.Collections.Specialized;
using System.Configuration;

namespace RaldaZa.Framework.AppSeting
{
    /// <summary>
    /// The program's application settings: the appSettings of its .config file (the project files
    /// another program hands it: updatefsl, newfsl, zbgj).
    /// </summary>
    public class AppSetting
    {
        private static readonly AppSetting _config = new AppSetting();

        public static AppSetting GetConfig()
        {
            return _config;
        }

        /// <summary>
        /// Read anew on each call, so a setting written meanwhile is seen.
        /// </summary>
        public NameValueCollection AppSettings
        {
            get
            {
                ConfigurationManager.RefreshSection("appSettings");
                return ConfigurationManager.AppSettings;
            }
        }
    }
}
