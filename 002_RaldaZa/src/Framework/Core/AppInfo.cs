/*
 * Holds application-wide settings as static members: the user data path, a test-mode switch, and
 * the beta build's build time, expiry date and expired flag, with a 60-day beta lifetime constant.
 * The class is abstract and all its state is static, so values are read through the type rather
 * than through an instance.
 */
using System;
using System.Xml.Serialization;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 生应用程序参数
    /// </summary>
    public abstract class AppInfo
    {
        /// <summary>
        /// Beta Expire Time, Days
        /// </summary>
        public const int BetaExpireTimeDays = 60;

        /// <summary>
        /// Beta flag
        /// </summary>
        static readonly bool IsBeta;

        /// <summary>
        /// User data path
        /// </summary>
        static string _UserDataPath;

        /// <summary>
        /// 客户数据存储路径
        /// </summary>
        public static string UserDataPath
        {
            // Returns _UserDataPath unchanged; there is no setter, so callers cannot change the
            // path.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _UserDataPath; }
        }

        /// <summary>
        /// 自动测试模式时启用 static
        /// </summary>
        public static bool IsTestMode
        {
            // Any caller can read or write this flag; as a static auto-property it is shared
            // across the process and starts false.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// 编译时间, 用于判定是否过期
        /// </summary>
        public static DateTime BuildTime
        {
            // A getter-only auto-property can only be assigned during this class's static
            // initialization; before that it holds default(DateTime).
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// 测试版的过期时间.
        /// </summary>
        public static DateTime ExpirationDate
        {
            // Same rule as BuildTime: callers can only read it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Legacy")]
            get;
        }

        /// <summary>
        /// Beta 测试版, 已经过期
        /// </summary>
        public static bool IsExpired
        {
            // A stored flag, not worked out from ExpirationDate on each read, so it keeps the
            // value given at type initialization; it defaults to false.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
    }
}
