namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额类型 of a resource line (HLItem.DeType).
    /// </summary>
    public enum DeType
    {
        /// <summary>
        /// 自动生成
        /// </summary>
        Auto = 0,
        /// <summary>
        /// 人材机定额 (工时费、工伤保险、劳保费)
        /// </summary>
        RyjDe = 1,
        /// <summary>
        /// 暂估价
        /// </summary>
        Bjf = 2,
        /// <summary>
        /// 单价换算的种类 (CrHsItem.GetDeType): 普通, 单独 (nested rules), 交叉 (人工与机械系数不同)
        /// </summary>
        Norm = 3,
        Single = 4,
        Multi = 5,
    }

    /// <summary>
    /// 使用类型 of a resource line (HLItem.UeType).
    /// </summary>
    public enum UeType
    {
        Auto = 0,
        Bjf = 1,
    }
}
