using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.计算.Common
{
    /// <summary>
    /// Pairs a value with a list of bill items. Neither member is initialised here, so xmlist is
    /// null until a caller assigns it.
    /// </summary>
    class ThTzTotalInfo
    {
        public double Sl { get; set; }
        public List<XmItem> xmlist { get; set; }
    }
}
