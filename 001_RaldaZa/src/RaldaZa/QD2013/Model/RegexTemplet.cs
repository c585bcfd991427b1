namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费用序号的匹配模式
    /// </summary>
    public static class RegexTemplet
    {
        /// <summary>
        /// 可改的费用项：全部
        /// </summary>
        public const string AllFyCanModify = ".*";
    }
}
