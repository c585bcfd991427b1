/*
 * Holds the state of market-price navigation under Navigation2.IMaterialNavigation: separate base
 * libraries for 2013 and 2017 data, two readonly strings, a data engine field, and a static slot
 * for one manager. The libraries and strings can only be set during construction, so they stay
 * fixed for each instance.
 */
using RaldaZa.Interface.DataFlow;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess.MaterialComputing_Body;
using QuantityLibrary;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 定额市场价导航管理器
    /// </summary>
    public class MaterialNavigationManager : Navigation2.IMaterialNavigation
    {
        /// <summary>
        /// 原始市场价因素存储库2013
        /// </summary>
        public BaseLibrary MaterialLibrary
        {
            // Get-only auto-property: it can be assigned only during construction, so the 2013
            // library reference never changes afterwards.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// 原始市场价因素存储库2017
        /// </summary>
        public BaseLibrary MaterialLibrary2017
        {
            // Same pattern for the 2017 store, which is kept apart from the 2013 library.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// 材料原始因数地方库
        /// </summary>
        private readonly string m_DBS2013;

        /// <summary>
        /// 材料原始因数地方库
        /// </summary>
        private readonly string m_DBS2017;

        /// <summary>
        /// 材料市场价数据引擎
        /// </summary>
        private MaterialDataEngine m_MarketPriceAdjust;

        /// <summary>
        /// 定额市场价导航唯一静态对象
        /// </summary>
        private static MaterialNavigationManager m_MaterialNavigationManager;
    }
}
