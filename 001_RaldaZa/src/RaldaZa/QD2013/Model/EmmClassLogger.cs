/*
 * Logs unexpected conditions found inside methods as warnings. Each EmmMethodLogger keeps a fixed
 * source name and passes it with the message to Log.Write at Warn level, and one shared logger
 * serves the material class.
 */
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料类的日志：记下方法里遇到的、不应当存在的情况
    /// </summary>
    public static class EmmClassLogger
    {
        /// <summary>
        /// 材料(ClItem)方法的日志
        /// </summary>
        public static readonly EmmMethodLogger logH = new EmmMethodLogger("ClItem");
    }

    /// <summary>
    /// 方法信息日志：以警告级别写到程序的日志，来源在文字之前
    /// </summary>
    public class EmmMethodLogger
    {
        private readonly string source;

        public EmmMethodLogger(string source)
        {
            this.source = source;
        }

        /// <summary>
        /// 记一条方法信息
        /// </summary>
        public void AddMethodInfo(string message)
        {
            Log.Write(source, message, LogLevels.Warn);
        }
    }
}
