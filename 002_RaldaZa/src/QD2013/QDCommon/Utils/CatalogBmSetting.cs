namespace RaldaZa.QD2013.QDCommon.Utils
{
    /// <summary>
    /// 章节编码设置类
    /// </summary>
    public static class CatalogBmSetting
    {
        /// <summary>
        /// 只允许自动编码
        /// </summary>
        public static bool OnlyAllowedAutoBm;
    }

}
