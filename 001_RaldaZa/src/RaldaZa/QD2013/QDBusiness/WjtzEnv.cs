using System;
using RaldaZa.Framework.AppSeting;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The environment a file adjustment runs in: the program's configuration (appSettings).
    /// </summary>
    public class WjtzEnv
    {
        /// <summary>
        /// The setting stored under name, converted to T; default(T) when it is not set.
        /// </summary>
        public T ConfigurationExtend<T>(string name)
        {
            var value = AppSetting.GetConfig().AppSettings[name];
            if (value == null)
                return default(T);
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
