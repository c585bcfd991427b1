using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class HlThAdjustment : AdjustmentBase
    {
        /// <summary>
        /// Starts as an empty list, so it is never null before use.
        /// </summary>
        private List<HlThAdjustmentConfigItem> _hlthSt = new List<HlThAdjustmentConfigItem>();

    }
}
