using System;
using log4net;

namespace RaldaZa.Framework.Logging
{
    /// <summary>
    /// The framework's log, written through log4net under the logger "RaldaZa".
    /// </summary>
    public static class LogHelper
    {
        private static readonly ILog log = LogManager.GetLogger("RaldaZa");

        /// <summary>
        /// Logs an error with the value being worked on when it happened.
        /// </summary>
        public static void ErrorLog(Exception exception, string value)
        {
            log.Error(value, exception);
        }

        public static void Warning(string message, Exception exception)
        {
            log.Warn(message, exception);
        }
    }
}
