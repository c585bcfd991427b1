/*
 * Holds the state of listing-library navigation: a data engine, a base library, a policy key
 * string, and a static slot for one shared manager. None of these fields has an initializer, so
 * both read-only properties return null until the fields are assigned.
 */
using System.Runtime.CompilerServices;

using RaldaZa.QD2013.DataCenter;
using QuantityLibrary;
using QuantityLibrary.Quota_Design_Data;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 清单库导航管理器
    /// </summary>
    public class ListingNavigationManager
    {
        // 清单数据引擎
        private ListingDataEngine m_Engine;

        /// <summary>
        /// 清单数据存储库
        /// </summary>
        public BaseLibrary ListingLibrary
        {
            // Returns the stored field directly. NoInlining keeps each read a separate call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_ListingLibrary;
        }

        /// <summary>
        /// 清单数据引擎
        /// </summary>
        public ListingDataEngine Engine
        {
            // Returns the engine field as stored, with no lazy creation or null check.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_Engine;
        }

        /// <summary>
        /// 清单库策略标识
        /// </summary>
        private string m_PolicyKey;

        /// <summary>
        /// 清单计价基础数据库
        /// </summary>
        private BaseLibrary m_ListingLibrary;

        /// <summary>
        /// 清单库导航唯一静态对象
        /// </summary>
        private static ListingNavigationManager m_Instance;
    }
}
