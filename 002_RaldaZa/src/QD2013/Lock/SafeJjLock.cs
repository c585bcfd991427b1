using System;

namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// 无授权禁止访问锁
    /// </summary>
    public class SafeJjLock
    {
        /// <summary>
        ///   锁的默认实例。
        /// </summary>
        private static readonly SafeJjLock defaultInstance = null;

        /// <summary>
        /// 锁参考
        /// </summary>
        private static SafeJjLock instance;

        /// <summary>
        /// 锁对象。
        /// </summary>
        private static readonly Object lockObject = new object();
    }
}
