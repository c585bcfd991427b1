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
        QtJx = 2
    }
}
