namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// Filter of an analysis rule: true when the element passes (QdAnalzeItem.IsMatch, GenFilter).
    /// </summary>
    public delegate bool ElementFilter(IAnalzeElement element);
}
