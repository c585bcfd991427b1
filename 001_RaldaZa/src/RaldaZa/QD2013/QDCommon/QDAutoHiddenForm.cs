namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 自动隐藏的导航窗格的状态
    /// </summary>
    public static class QDAutoHiddenForm
    {
        /// <summary>
        /// 定额类别是否已按定额展开（清单导航按定额定位清单后复位为 false）
        /// </summary>
        public static bool RationCatalogIsExpansion;
    }
}
