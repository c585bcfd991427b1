/*
 * Entry point: initialises the application with a console writer, starts it, then runs the
 * workspace window on the message loop until it closes; also holds a process-wide cancel flag, a
 * number formatter and the shared logger.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    static class Program
    {
        /// <summary>
        /// 长的操作（查找、统计）被用户取消；开始一个这样的操作时清除
        /// </summary>
        public static bool Cancel;

        [STAThread]
        static void Main()
        {
            AppStart.Init(Console.WriteLine);
            AppStart.Start();
            Application.Run(Global.AppWorkspace);
        }

        /// <summary>
        /// 数值的文本（与区域设置无关），如供应方式存为其整数文本
        /// </summary>
        public static string ToString(double value)
        {
            // Invariant culture gives 1.5 as "1.5" even where the locale uses a comma decimal
            // separator.
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 程序的日志（log4net，记录器 "RaldaZa"）
        /// </summary>
        public static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("RaldaZa");
    }
}
