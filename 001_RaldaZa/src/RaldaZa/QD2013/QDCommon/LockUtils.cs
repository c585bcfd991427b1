/*
 * A spin lock over an int flag the caller owns. EnterLock and ExitLock must be paired on the same
 * field, and the lock is not reentrant: a second Enter spins forever.
 */
using System.Threading;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 以整数标志实现的自旋锁:0 为空闲,1 为占用
    /// </summary>
    public static class LockUtils
    {
        /// <summary>
        /// 等待标志空闲后占用它
        /// </summary>
        public static void EnterLock(ref int lockFlag)
        {
            var spin = new SpinWait();
            // CompareExchange stores 1 only when the flag is 0. Any other result means it is held,
            // so the loop keeps spinning.
            while (Interlocked.CompareExchange(ref lockFlag, 1, 0) != 0)
            {
                spin.SpinOnce();
            }
        }

        /// <summary>
        /// 释放标志
        /// </summary>
        public static void ExitLock(ref int lockFlag)
        {
            Interlocked.Exchange(ref lockFlag, 0);
        }
    }
}
