namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额数据表的字段名
    /// </summary>
    public static class DataFieldConst
    {
        /// <summary>
        /// 定额编号
        /// </summary>
        public const string RaId = "BH";
    }
}
