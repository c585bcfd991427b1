namespace RaldaZa.QD2013.Model.分析
{
    /// <summary>
    /// One field's value in a comparison result. Both colour flags start false, so no colour change
    /// happens unless a caller sets them.
    /// </summary>
    public class ZbCompareResultsModel
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string FiledName { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 大于是否改变颜色
        /// </summary>
        public bool IsChangeColorUp { get; set; } = false;
        /// <summary>
        /// 小于是否改变颜色
        /// </summary>
        public bool IsChangeColorDown { get; set; } = false;
    }
}
