/*
 * An AdjustmentBase subclass whose list of DjAdjustmentConfigItem starts as an empty list rather
 * than null.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class DjAdjustment : AdjustmentBase
    {
        /// <summary>
        /// 定价类配置条目列
        /// </summary>
        private List<DjAdjustmentConfigItem> _djlSt = new List<DjAdjustmentConfigItem>();

    }
}
