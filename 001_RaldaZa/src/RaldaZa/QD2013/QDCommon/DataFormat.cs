namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 数据格式(小数位数)
    /// </summary>
    public static class DataFormat
    {
        /// <summary>
        /// 基价小数位数
        /// </summary>
        public const int DigJjxsws = 2;
    }
}
