namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    /// <summary>
    /// Keyword may hold several terms separated by spaces. An item passes the filter when any
    /// single term matches.
    /// </summary>
    public class ClGuideFilter
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 过滤范围
        /// </summary>
        public FilterRange FilterRange { get; set; }

        /// <summary>
        /// 匹配范围
        /// </summary>
        public MatchRange MatchRange { get; set; }

        /// <summary>材料指引窗口's category.</summary>
        public ClGuideFilterEnum FilterType { get; set; }

        /// <summary>材料指引窗口's keyword text.</summary>
        public string FilterName { get; set; }
    }
}
