/*
 * Logs the message only when the condition is false; it never throws and runs in every build.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 调试检查：条件不成立时记入日志
    /// </summary>
    public static class Debug
    {
        public static void AssertError(bool condition, string message)
        {
            if (!condition)
                RaldaZa.Framework.Core.Logger.Write(message);
        }
    }
}
