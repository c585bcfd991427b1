namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Which price a comparison takes: the project's own or the one of the loaded check file.
    /// </summary>
    public enum EnmQuoteType
    {
        OwnQuote = 0,
        ForeignQuote = 1
    }
}
