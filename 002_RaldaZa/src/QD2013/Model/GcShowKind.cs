namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 显示方式
    /// </summary>
    public enum GcShowKind
    {
        /// <summary>
        /// 未设置
        /// </summary>
        NoSet = 0,
        /// <summary>
        /// 显示
        /// </summary>
        Show = 1,
        /// <summary>
        /// 禁止显示
        /// </summary>
        DisableShow = 2
    }
}
