namespace QB.Model
{
    /// <summary>
    /// Status shared by the bid evaluation: the fixed calculation-rule markers of bill and quota rows
    /// and the settings of the node being calculated.
    /// </summary>
    public static class CommonStatus
    {
        /// <summary>
        /// JSGZ of a type "3" row that is a fixed bill row. Spelled as the "定额" value that marks a
        /// type "5" bill row, which XmItem.IsQdx checks beside it.
        /// </summary>
        public const string QDX_JSGZ_FIXED = "qingdan";

        /// <summary>
        /// JSGZ of a type "3" row that is a fixed quota row. Spelled as the "定额" value that marks a
        /// type "5" quota row, which XmItem.IsDex checks beside it.
        /// </summary>
        public const string DEX_JSGZ_FIXED = "dingezi";

        private static CalNodeTag currentCalNodeTag = new CalNodeTag();

        /// <summary>
        /// Settings of the node being calculated; a new node starts with the bill fee switch off.
        /// </summary>
        public static CalNodeTag CurrentCalNodeTag
        {
            get { return currentCalNodeTag; }
            set { currentCalNodeTag = value; }
        }
    }

    /// <summary>
    /// Settings of one calculation node.
    /// </summary>
    public class CalNodeTag
    {
        /// <summary>
        /// 清单费开启: bill fees are on, so rows marked "是否归到独立子项" go to their own sub-item.
        /// </summary>
        public bool IsQdfOpen { get; set; }
    }
}
