namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置来源类型
    /// </summary>
    public enum CfgType
    {
        /// <summary>
        /// Sys = 0, User = 1, Gc = 2; these give the source of a configuration.
        /// </summary>
        Sys = 0,
        User = 1,
        Gc = 2,

        /// <summary>
        /// 只有值的配置项（由现成的 xml 元素建的 CfgItem）
        /// </summary>
        ValueOnly = 3,
    }
}
