/*
 * A JNode subclass that carries a typed Element in a public field.
 */
using System.Data.Common;

namespace RaldaZa.QD2013.Model
{
    public class JNodeElement<TElement> : JNode where TElement : Element
    {
        public TElement Element;
    }
}
