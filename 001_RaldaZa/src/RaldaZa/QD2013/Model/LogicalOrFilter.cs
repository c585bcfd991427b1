/*
 * Passes an element when either wrapped filter passes it. The three-argument overload is not
 * overridden, so it still passes everything.
 */
namespace RaldaZa.QD2013.Model
{
    public class LogicalOrFilter : ElementLogicalFilter
    {
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2)
            : base(filter1, filter2)
        {
        }

        public override bool PassesFilter(Element element)
        {
            // Evaluation short-circuits: filter2 is not consulted when filter1 already passes.
            if (m_filter1.PassesFilter(element) || m_filter2.PassesFilter(element))     
                return true;
            
            return false;
        }
    }
}
