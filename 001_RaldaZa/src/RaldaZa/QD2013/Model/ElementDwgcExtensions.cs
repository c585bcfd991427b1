namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The unit project (Dwgc) an element lies in.
    /// </summary>
    public static class ElementDwgcExtensions
    {
        /// <summary>
        /// The nearest Dwgc above the element; null when there is none.
        /// </summary>
        public static Dwgc GetParentDwgc(this Element element)
        {
            Element parent = element == null ? null : element.Parent;
            while (parent != null && !(parent is Dwgc))
            {
                parent = parent.Parent;
            }
            return parent as Dwgc;
        }
    }
}
