/*
 * Shared static state for quota calculation: one list of base libraries, created when the type
 * initializes and read through a property, and an internal slot for the current instance. Callers
 * all get the same list object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 清单定额计算稳定版开发类
    /// </summary>
    public abstract class QdDataCenter
    {
        /// <summary>
        /// 资源类基础数据库
        /// </summary>
        public static List<BaseLibrary> ResourceBaseLibrarys
        {
            // NoInlining keeps this getter a real call; it returns the same list object each time.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return QdDataCenter.m_ResourceBaseLibrarys; }
        }

        /// <summary>
        /// 资源类基础数据库
        /// </summary>
        private static List<BaseLibrary> m_ResourceBaseLibrarys = new List<BaseLibrary>();

        /// <summary>
        /// 当前实例
        /// </summary>
        internal static QdDataCenter instance;
    }
}
