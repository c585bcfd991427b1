/*
 * Builds an ElementPropertyFilter from key-mode-value text for callers of the factory interface.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementPropertyFilterFactory : IElementPropertyFilterFactory
    {
        public IFilterBuilder CreateFilterBuilder(string keyvalue)
        {
            return new ElementPropertyFilter(keyvalue);
        }
    }
}
