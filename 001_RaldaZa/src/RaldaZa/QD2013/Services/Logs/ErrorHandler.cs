using System;

namespace RaldaZa.QD2013.Services.Logs
{
    /// <summary>
    /// Where a failed step of a window happened: the window (module), the step (operation) and the
    /// code the log line carries.
    /// </summary>
    public class ErrorContext
    {
        public ErrorContext(string module, string operation, string errorCode)
        {
            Module = module;
            Operation = operation;
            ErrorCode = errorCode;
        }

        public string Module { get; private set; }
        public string Operation { get; private set; }
        public string ErrorCode { get; private set; }
    }

    /// <summary>
    /// Writes a failure caught by a window to the program's log, with where it happened.
    /// </summary>
    public static class ErrorHandler
    {
        public static void Handle(Exception ex, ErrorContext context)
        {
            RaldaZa.Framework.Core.Logger.Error(context.Module + "." + context.Operation + " [" + context.ErrorCode + "]", ex);
        }
    }
}
