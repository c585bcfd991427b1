/*
 * Supplies the five work-characteristic project-view expansions through the expansion-factory
 * interface.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征 {
    /// <summary>
    /// 工作特征相关的功能的扩展点
    /// </summary>
    public class 工作特征Expansions : IExpansionFactory<IXmViewExpansion>
    {
        /// <summary>
        /// Built once per type, so every factory and every call shares this same array.
        /// </summary>
        static readonly IXmViewExpansion[] expansions = new IXmViewExpansion[] {
            new FylbExpansion(),
            new 结构类型Expansion(),
            new 地上面积Expansion(),
            new 地下面积Expansion(),
            new 非建筑面积Expansion()
        };

        /// <summary>
        /// This is an explicit implementation, so it can only be called through the interface type.
        /// </summary>
        IXmViewExpansion[] IExpansionFactory<IXmViewExpansion>.GetExpansionInstances()
        {
            return expansions;
        }
    }
}
