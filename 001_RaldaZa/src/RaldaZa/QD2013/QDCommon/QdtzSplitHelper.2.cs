/*
 * Keeps a static loaded flag and a list of QdtzSplitConfig.SplitItem rules.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 清单调整拆分辅助类
    /// </summary>
    public abstract class QdtzSplitHelper
    {
        private static bool _loaded;
        /// <summary>
        /// A List keeps the rules in insertion order.
        /// </summary>
        private static List<QdtzSplitConfig.SplitItem> _rules;
    }
}
