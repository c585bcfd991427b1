/*
 * An AdjustmentBase subclass whose list of ClHlAdjustmentConfigItem starts empty rather than null.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class ClHlAdjustment : AdjustmentBase
    {
        private List<ClHlAdjustmentConfigItem> _detzList = new List<ClHlAdjustmentConfigItem>();

    }
}
