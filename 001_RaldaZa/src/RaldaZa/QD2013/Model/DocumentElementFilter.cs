namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The filters a document's views apply: ClWordFilter is the word filter of the material summary
    /// (its Condition empty when nothing is filtered).
    /// </summary>
    public class DocumentElementFilter
    {
        public ElementFilter ClWordFilter { get; } = new ElementFilter(string.Empty);
    }
}
