/*
 * Stores two filters for subclasses that combine them; by itself it inherits the base behaviour
 * and passes every element.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementLogicalFilter : ElementFilter
    {
        protected ElementFilter m_filter1;
        protected ElementFilter m_filter2;

        public ElementLogicalFilter(ElementFilter filter1, ElementFilter filter2)
        {
            m_filter1 = filter1;
            m_filter2 = filter2;
        }
    }    
}
