namespace RaldaZa.QD2013
{
    /// <summary>
    /// 树表列和工程表头值的字段名
    /// </summary>
    public static class Meta
    {
        /// <summary>元素标识列（Element.Ident）</summary>
        public const string IDENT = "IDENT";

        /// <summary>表头值：是否按计算式显示（真时显示计算式，否则显示定额）</summary>
        public const string IFFORMULA = "IFFORMULA";
    }
}
