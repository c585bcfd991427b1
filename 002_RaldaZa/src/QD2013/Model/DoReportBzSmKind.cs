namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 报表说明显示方式
    /// </summary>
    public enum DoReportBzSmKind
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 预览
        /// </summary>
        Preview = 1,
        /// <summary>
        /// 打印
        /// </summary>
        Print = 2,
        /// <summary>
        /// excel
        /// </summary>
        Excel = 3,
        /// <summary>
        /// Pdf
        /// </summary>
        Pdf = 4,
        OnlyOpen = 5,
    }
}
