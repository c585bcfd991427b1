
/*
 * Keeps a single SafeJjLock, built when the type is first used, and hands that same object back
 * from every Instance() call.
 */
namespace RaldaZa.QD2013.Lock
{
    /// <summary>
    /// 安全基价，在非基价文档下
    /// 无法修改封装后的[类别][材料编码]
    /// </summary>
    public class SafeJjLock
    {
        private static readonly SafeJjLock Self = new SafeJjLock();
        private static readonly object Locks = new object();
        internal static SafeJjLock SharedLock;
        public static SafeJjLock Instance()
        {
            return Self;
        }
    }
}
