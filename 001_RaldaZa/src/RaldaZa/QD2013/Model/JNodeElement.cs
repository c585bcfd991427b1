/*
 * Tree node that also carries one Element-derived object with its children.
 */
using RaldaZa.Nomen;

namespace RaldaZa.QD2013.Model
{
    public class JNodeElement<TElement> : JNode
        where TElement : Element
    {
        /// <summary>
        /// 对象元素
        /// </summary>
        public TElement Element;
    }
}
