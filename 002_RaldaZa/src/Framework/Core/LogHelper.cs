namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// 记录系统日志
	/// </summary>
	public abstract class LogHelper
	{
		internal static LogHelper instance;
	}
}
