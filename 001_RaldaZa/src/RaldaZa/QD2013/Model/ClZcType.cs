namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料主材类别
    /// </summary>
    public enum ClZcType
    {
        /// <summary>
        /// 普通材料、主材合价、辅材
        /// </summary>
        CtNormal,
        /// <summary>
        /// 不参与计算的材料
        /// 比如主材、辅材 这些不参与主合计算，但需要参与人 材 机 费的统计
        /// </summary>
        CtBcphj,
        /// <summary>
        /// 并参与计算
        /// </summary>
        CtBcp
    }
}
