namespace QB.Core.DataModels
{
    /// <summary>
    /// 金额比较结果类型
    /// </summary>
    public enum AmountCompareType
    {
        /// <summary>
        /// 工程量清单缺失
        /// </summary>
        GCLQDQKTBR
    }
}
