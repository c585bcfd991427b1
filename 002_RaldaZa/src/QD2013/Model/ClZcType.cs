namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料主材类型枚举
    /// </summary>
    public enum ClZcType
    {
        /// <summary>
        /// 普通材料
        /// </summary>
        CtNormal = 0,
        /// <summary>
        /// 包材料合计
        /// </summary>
        CtBcphj = 1,
        /// <summary>
        /// 包材料
        /// </summary>
        CtBcp = 2,
        /// <summary>
        /// 计价材料类别: 可消耗材料
        /// </summary>
        Jx = 3,
        /// <summary>
        /// 计价材料类别: 主材
        /// </summary>
        Zc = 4
    }
}
