namespace RaldaZa.QD2013.QDBusiness.自动计算
{
    /// <summary>
    /// The names of the calculation items the automatic calculation reads off the project
    /// (Element.I).
    /// </summary>
    public static class CalcItems
    {
        /// <summary>
        /// 工程造价 (含安全文明施工费): the total of the project's cost summary.
        /// </summary>
        public const string 工程造价含安全文明施工费 = "工程造价含安全文明施工费";
    }
}
