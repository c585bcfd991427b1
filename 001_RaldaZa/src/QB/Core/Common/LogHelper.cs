using System;

namespace QB.Core.Common
{
    /// <summary>
    /// QB's error log, handed on to the program's log (log4net, logger "RaldaZa").
    /// </summary>
    public static class LogHelper
    {
        public static void Error(string message)
        {
            RaldaZa.Framework.Logging.LogHelper.ErrorLog(null, message);
        }

        public static void Error(string message, Exception exception)
        {
            RaldaZa.Framework.Logging.LogHelper.ErrorLog(exception, message);
        }

        /// <summary>
        /// A debug line of a step (where) and what it did.
        /// </summary>
        public static void Debug(string where, string message)
        {
            RaldaZa.Framework.Core.Log.Write(where + ": " + message, "", RaldaZa.Framework.Core.LogLevels.Debug);
        }
    }
}
