namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量的单价判断
    /// </summary>
    public static class HlMatCalc
    {
        /// <summary>
        /// 该消耗量有单价（不为 0）
        /// </summary>
        public static bool HasDjs(HLItem hl)
        {
            return hl != null && hl.DJ != 0;
        }
    }
}
