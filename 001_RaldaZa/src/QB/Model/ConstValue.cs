namespace QB.Model
{
    /// <summary>
    /// Fixed values stored in the bid documents.
    /// </summary>
    public static class ConstValue
    {
        /// <summary>
        /// 计价类型 (Document.JJLX): how the document's prices were entered.
        /// </summary>
        public static class PriceEntrance
        {
            /// <summary>
            /// Prices entered as the tender base price.
            /// </summary>
            public const string 标底 = "标底";
        }
    }
}
