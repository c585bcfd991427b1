namespace RaldaZa.QD2013.Model
{
    public enum DoReportBzSmKind
    {
        /// <summary>
        /// None is 0, the default for an unset value of this enum.
        /// </summary>
        None,
        /// <summary>
        /// 预览
        /// </summary>
        Preview,

        /// <summary>
        /// 打印
        /// </summary>
        Print,

        /// <summary>
        /// 导出Excel
        /// </summary>
        Excel,

        /// <summary>
        /// 导出为Pdf
        /// </summary>
        Pdf
    }
}
