using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// The running product: its licence (read from the lock once, on first use) and the callback
    /// that start-up progress is written to.
    /// </summary>
    public static class ProductInfo
    {
        private static readonly Lazy<AppInfo> AppInfoValue = new Lazy<AppInfo>(AppInfo.ReadFromLock);

        /// <summary>
        /// Set by AppStart.Init; may be null.
        /// </summary>
        public static Action<String> WriteInfoAction { get; set; }

        public static AppInfo AppInfoObject
        {
            get { return AppInfoValue.Value; }
        }
    }
}
