namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Kinds of the messages a document logs (Document.AddErr).
    /// </summary>
    public static class Log_TypeConst
    {
        /// <summary>费用规则: problems found in the fee and lock data of a document</summary>
        public const string Logging_Document_FyRule = "Document_FyRule";
    }
}
