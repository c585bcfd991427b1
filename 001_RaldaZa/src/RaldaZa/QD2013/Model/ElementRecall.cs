/*
 * An abstract BaseRecall that is generic over an Element type and exposes that element as a public
 * field.
 */
using RaldaZa.QD2013.Evt2;

namespace RaldaZa.QD2013.Model
{
    public abstract class ElementRecall<T> : BaseRecall where T : Element
    {
        public T Element;
    }
}
