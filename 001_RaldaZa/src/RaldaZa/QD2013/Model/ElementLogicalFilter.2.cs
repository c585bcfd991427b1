/*
 * An ElementFilter subclass holding two protected ElementFilter operands that derived classes can
 * reach.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementLogicalFilter : ElementFilter
    {
        protected ElementFilter m_filter1;
        protected ElementFilter m_filter2;
    }
}
