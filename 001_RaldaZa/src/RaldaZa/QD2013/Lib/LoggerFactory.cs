using System;

namespace RaldaZa.Lib
{
    /// <summary>
    /// The program's named logs; each writes through the program's trace log.
    /// </summary>
    public static class LoggerFactory
    {
        private static readonly ErrorLogger errorLog = new ErrorLogger("ErrorLog");

        /// <summary>
        /// The log of faults and of the steps a command reports.
        /// </summary>
        public static ErrorLogger ErrorLog
        {
            get { return errorLog; }
        }
    }

    /// <summary>
    /// One named log of the program.
    /// </summary>
    public class ErrorLogger
    {
        private readonly string _name;

        public ErrorLogger(string name)
        {
            _name = name;
        }

        public void Info(string text)
        {
            RaldaZa.Framework.Core.Logger.Info("[" + _name + "] " + text);
        }

        public void Warn(string text)
        {
            RaldaZa.Framework.Core.Logger.Warn("[" + _name + "] " + text);
        }

        public void WarnFormat(string format, params object[] args)
        {
            Warn(string.Format(format, args));
        }

        public void Error(string text)
        {
            RaldaZa.Framework.Core.Logger.Error("[" + _name + "] " + text);
        }

        /// <summary>
        /// Writes to this log through the action given.
        /// </summary>
        public void To(Action<ErrorLogger> write)
        {
            write(this);
        }
    }
}
