namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 交给宿主处理的数据方式
    /// </summary>
    public static class HostedDataProcessor
    {
        /// <summary>
        /// 选用补充定额
        /// </summary>
        public static readonly ViewDataProcessor SelectCustomRation = new ViewDataProcessor("SelectCustomRation");
    }
}
