namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 打开库类型
    /// </summary>
    public enum LibraryType
    {
        /// <summary>
        /// 未定义
        /// </summary>
        None = 0,
        /// <summary>
        /// 积算类型
        /// </summary>
        Quota = 1,
        /// <summary>
        /// 清单计价类型
        /// </summary>
        List = 2,
        /// <summary>
        /// 安装模板
        /// </summary>
        Template = 3,
        /// <summary>
        /// 导游
        /// </summary>
        Guide = 4
    }
}
