namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The ids of the windows' captions and of the checks.
    /// </summary>
    public static class ConstSys
    {
        /// <summary>工程计价信息窗口</summary>
        public const string ProjectPriceData_Text = "工程计价信息";
        /// <summary>预算检查</summary>
        public const string GC_YSJc = "预算检查";
    }
}
