/*
 * Derives from WjtzXm rather than AdjustmentBase and holds a list of HlThWjtzCfgItem that starts
 * empty.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness
{
    public class HlThAdjustment : WjtzXm
    {
        private List<HlThWjtzCfgItem> _hlthSt = new List<HlThWjtzCfgItem>();

    }
}
