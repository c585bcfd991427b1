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
    }
}
