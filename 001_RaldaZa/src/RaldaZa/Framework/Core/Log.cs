/*
 * Writes one trace line per call, using the level name as the trace category.
 */
using System.Diagnostics;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevels
    {
        Debug,
        Info,
        Warn,
        Error
    }

    /// <summary>
    /// 带来源与级别的日志，写到程序的 Trace 监听器(Logger 所写之处)
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// 写一行：级别为类别，来源(如连接工厂、事务)的类型名在文字之前
        /// </summary>
        public static void Write(object source, string message, LogLevels level)
        {
            // A string source is used as it stands, any other object by its type name, and null
            // adds nothing; source "Tx" at Warn writes "Tx: msg" under category Warn.
            string from = source == null ? "" : (source as string ?? source.GetType().Name) + ": ";
            Trace.WriteLine(from + message, level.ToString());
        }
    }
}
