namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 换算功能选项
    /// </summary>
    public class HsOptions
    {
        /// <summary>
        /// 最小主材频率 %
        /// </summary>
        public double MinZcFreq { get; set; } = 90;

        /// <summary>
        /// 系数取位方式
        /// </summary>
        public BcMethod BcMethod { get; set; } = BcMethod.Rouding;
    }
}
