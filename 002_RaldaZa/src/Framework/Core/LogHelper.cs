/*
 * Static log4net wrappers that write to the logger named RaldaZa at Info or Debug level.
 */
namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// 记录系统日志
	/// </summary>
	public abstract class LogHelper
	{
		internal static LogHelper instance;

		/// <summary>
		/// 记下一条运行信息（写入程序的日志）
		/// </summary>
		public static void WriteExMessage(string message)
		{
			// log4net caches loggers by name, so fetching the logger on each call reuses the same
			// one.
			log4net.LogManager.GetLogger("RaldaZa").Info(message);
		}

		/// <summary>
		/// 记下一条调试信息（写入程序的日志）
		/// </summary>
		public static void Debug(string message)
		{
			log4net.LogManager.GetLogger("RaldaZa").Debug(message);
		}
	}
}
