/*
 * A generic ElementFilter subclass whose type argument must derive from Element; it adds no
 * members.
 */
namespace RaldaZa.QD2013.Model
{
    public class ElementFilter<T> : ElementFilter where T : Element
    {
    }
}
