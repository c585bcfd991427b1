using System;
using System.Diagnostics;

namespace QB.Core.Services
{
    /// <summary>
    /// 运行日志: an error of a run, with the message shown for it.
    /// </summary>
    public class LogModel
    {
        public LogModel(Exception exception, string message)
        {
            Exception = exception;
            Message = message;
        }

        public Exception Exception { get; private set; }

        public string Message { get; private set; }
    }

    /// <summary>
    /// Writes run logs to the trace listeners.
    /// </summary>
    public static class LogService
    {
        public static void SaveRunLog(LogModel log, bool show)
        {
            Trace.WriteLine(log.Message + Environment.NewLine + log.Exception);
        }
    }
}
