/*
 * Extension helpers over element sequences: ordering by Idx and building one grouped remove
 * memento.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public static class ElementsExpansion
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TElement> SortElements<TElement>(this IEnumerable<TElement> elements) where TElement : Element
        {
            return elements.OrderBy(p => p.Idx);
        }

        /// <summary>
        /// 获取删除数据的安全集合，一般用于删除时避免引用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMemento GenRemoveMemento<TElement>(this IEnumerable<TElement> elements, bool isSortByIdx = true) where TElement : Element
        {
            IEnumerable<TElement> elementsfind = elements;
            if (isSortByIdx)
                elementsfind = elements.OrderBy(p => p.Idx);
            // ToList builds every element's remove memento right away, before the group is made,
            // so later changes to the source sequence don't alter the group. The order follows Idx
            // unless isSortByIdx is false.
            return new MementoGroup(elementsfind.Select(element => element.GenRemoveMemento()).ToList());
        }
    }
}
