namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A filter that decides from the element alone: the document and unit passed to the
    /// three-argument form take no part in the result.
    /// </summary>
    public abstract class ElementQuickFilter : ElementFilter
    {
        public override bool PassesFilter(Element element, Document doc, string dwjd)
        {
            return this.PassesFilter(element);
        }
    }
}
