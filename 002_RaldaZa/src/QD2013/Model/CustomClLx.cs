namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 自定义材料类型
    /// </summary>
    public enum CustomClLx
    {
        /// <summary>
        /// 其他材料
        /// </summary>
        QtCl = 0,
        /// <summary>
        /// 其他人工
        /// </summary>
        QtRg = 1,
        /// <summary>
        /// 其他机械
        /// </summary>
        QtJx = 2,
        BFJX = 3,
        BFRG = 4,
        Jx = 5,
        Rg = 6,
        Undefined = 7,
    }
}
