using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A row of a list of provisional sums of the contract (合同暂估, XmListType.HtZanGu).
    /// </summary>
    [Serializable]
    public class HtZgItem : XmItem
    {
        /// <summary>The row's amount of sundry items (零星明细费), summed into the list's total.</summary>
        public double LxMxf { get; set; }
    }
}
