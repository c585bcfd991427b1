/*
 * Keeps two per-thread nesting counters, one for serialization and one for deserialization. The
 * Begin methods raise a counter, the End methods lower it, and the query methods report whether it
 * is above zero. Serializer brackets its XmlSerializer calls with BeginSerializer and
 * EndSerializer in try/finally, so the counter returns to its earlier value even when an exception
 * is thrown. Every Begin needs a matching End on the same thread, or the flag stays raised there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace RaldaZa.Framework.Extension
{
    /// <summary>
    /// 对象状态
    /// </summary>
    public static class ObjectState
    {
        /// <summary>
        /// ThreadStatic gives each thread its own counter starting at zero, so a count raised on
        /// one thread is not seen on another.
        /// </summary>
        [ThreadStatic]
        static long m_Serializering;
        [ThreadStatic]
        static long m_DeSerializering;

        /// <summary>
        /// 是否是序列化嵌套
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Serializering()
        {
            return m_Serializering > 0;
        }

        /// <summary>
        /// 开始序列化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BeginSerializer()
        {
            Interlocked.Increment(ref m_Serializering);
        }

        /// <summary>
        /// 结束序列化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EndSerializer()
        {
            Interlocked.Decrement(ref m_Serializering);
        }

        /// <summary>
        /// 是否是反序列化嵌套
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DeSerializering()
        {
            return m_DeSerializering > 0;
        }
        /// <summary>
        /// 开始反序列化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BeginDeSerializer()
        {
            Interlocked.Increment(ref m_DeSerializering);
        }

        /// <summary>
        /// 结束反序列化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EndDeSerializer()
        {
            Interlocked.Decrement(ref m_DeSerializering);
        }
    }
}
