namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The remark texts of the comparison rows.
    /// </summary>
    public static class RemarkHelper
    {
        /// <summary>
        /// The remark of a row whose item the check file does not hold.
        /// </summary>
        public const string NoMatchItemMsg = "未匹配";
    }
}
