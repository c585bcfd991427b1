using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// A price (DJ) recorded for the ration or material of code ID.
    /// </summary>
    public class ClPriceSqlItem
    {
        public string ID { get; set; }
        public double DJ { get; set; }
    }

    /// <summary>
    /// A change of the prices of an auxiliary conversion (辅助换算): the prices it brings (ExtendList).
    /// </summary>
    public class ClChangeHLFuZhuItem
    {
        private readonly List<ClPriceSqlItem> _extendList = new List<ClPriceSqlItem>();

        public List<ClPriceSqlItem> ExtendList
        {
            get { return _extendList; }
        }
    }

    /// <summary>
    /// A line price change of a ration: the change made (ClChangeItem).
    /// </summary>
    public class ChangedHLClPriceItem
    {
        public object ClChangeItem { get; set; }
    }

    /// <summary>
    /// The line price changes recorded for rations. This model records none (a line's price is changed on the line
    /// itself), so no ration has one.
    /// </summary>
    public static class HLClPriceChangedHelper
    {
        public static ChangedHLClPriceItem GetXmItemChangedHLClPriceItem(XmItem deItem)
        {
            return null;
        }
    }
}
