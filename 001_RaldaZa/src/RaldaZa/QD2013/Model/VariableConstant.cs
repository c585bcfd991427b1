namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用项保存的计算结果的名称
    /// </summary>
    public static class VariableConstant
    {
        /// <summary>
        /// 金额公式的值
        /// </summary>
        public const string JEGS = "JEGS";

        /// <summary>
        /// 费率公式的值
        /// </summary>
        public const string FLGS = "FLGS";
    }
}
