/*
 * A quick filter that passes a non-null element only when its runtime type equals the given type
 * exactly; a subclass of that type fails.
 */
namespace RaldaZa.QD2013.Model
{     
    public class ElementClassFilter : ElementQuickFilter
    {
        private readonly System.Type m_type;

        public ElementClassFilter(System.Type type)
        {
            m_type = type;
        }

        public override bool PassesFilter(Element element)
        {
            return element != null && element.GetType() == m_type;
        }
    }
}
