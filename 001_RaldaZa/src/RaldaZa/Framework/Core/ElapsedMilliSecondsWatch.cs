using System.Diagnostics;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 节流用的计时器：IsWaitSave 在距上次返回 true 已过给定秒数时返回 true（并重新计时），
    /// 用于限制长时间循环中进度提示、取消检查的频率。
    /// </summary>
    public class ElapsedMilliSecondsWatch
    {
        private readonly Stopwatch _watch = new Stopwatch();

        /// <summary>
        /// 自上次返回 true（或 Reset、或创建）以来已过 seconds 秒时返回 true，并从此刻重新计时。
        /// 第一次调用（以及 Reset 之后的第一次调用）总返回 true。
        /// </summary>
        public bool IsWaitSave(int seconds)
        {
            lock (_watch)
            {
                if (_watch.IsRunning && _watch.ElapsedMilliseconds < seconds * 1000L)
                    return false;
                _watch.Restart();
                return true;
            }
        }

        /// <summary>
        /// 解除等待：下一次 IsWaitSave 立即返回 true。
        /// </summary>
        public void Reset()
        {
            lock (_watch)
            {
                _watch.Reset();
            }
        }
    }
}
