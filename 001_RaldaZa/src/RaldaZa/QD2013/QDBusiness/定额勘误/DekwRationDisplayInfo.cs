/*
 * Holds one ration's erratum-adjusted and baseline name, unit and workday values, and derives from
 * them whether the ration was changed or cancelled. Static arrays hold the navigation-list rows
 * allowed or not allowed a highlight.
 */
namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    /// <summary>
    /// 定额勘误展示信息：一条定额（按编号）经勘误后的名称/单位/工日值，以及它被撤销、被修改的标记，
    /// 供定额导航列表给定额名称着色。
    /// </summary>
    public class DekwRationDisplayInfo
    {
        /// <summary>
        /// 勘误修改的定额行允许/不允许高亮背景的行序号（导航列表的绝对行号）
        /// </summary>
        public static int[] RatioAllowedHighlightRowIndices = new int[0];

        /// <summary>
        /// Static, so every instance shares it; it starts empty rather than null, so readers can
        /// loop over it without a check.
        /// </summary>
        public static int[] RatioNotAllowedHighlightRowIndices = new int[0];

        public string Debh { get; set; }

        public string AdjustedMcValue { get; set; }

        public string BaselineMcValue { get; set; }

        public string AdjustedDwValue { get; set; }

        public string BaselineDwValue { get; set; }

        public string AdjustedGzrValue { get; set; }

        public string BaselineGzrValue { get; set; }

        /// <summary>
        /// 定额被勘误撤销
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// 定额的名称、单位或工日被勘误改过
        /// </summary>
        public bool HasPropertyAdjustment
        {
            get
            {
                // Only adjusted values count: baseline values alone never mark a change, and an
                // empty adjusted string counts as no change.
                return !string.IsNullOrEmpty(this.AdjustedMcValue) || !string.IsNullOrEmpty(this.AdjustedDwValue)
                       || !string.IsNullOrEmpty(this.AdjustedGzrValue);
            }
        }

        /// <summary>
        /// 定额受勘误影响（撤销或修改）
        /// </summary>
        public bool IsFixed
        {
            // True for a cancelled ration even when no value was adjusted.
            get { return this.IsCanceled || this.HasPropertyAdjustment; }
        }

        /// <summary>
        /// 被修改定额的文字颜色（html 形式）
        /// </summary>
        public string TextColorHtml { get; set; } = "#0000FF";
    }
}
