/*
 * Filter built around a caller's predicate: an element passes only when it is non-null and the
 * predicate returns true, so the predicate never receives null. RuleOpen gives the same answer for
 * an analysis item and does not look at the item.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A filter of the index analysis that passes the elements the function passes.
    /// </summary>
    public class ElementLambdaFilter : ElementFilter, IFilteredElementCollector
    {
        private readonly Func<Element, bool> _func;

        public ElementLambdaFilter(Func<Element, bool> func)
        {
            _func = func;
        }

        public override bool PassesFilter(Element element)
        {
            return element != null && _func(element);
        }

        public void ForEachElements(Action<Element> func, bool isDeep)
        {
        }

        public FilteredElementCollector<Element> WherePasses(ElementFilter filter, bool isDeep)
        {
            return new FilteredElementCollector<Element>(null, new Element[0]);
        }

        public bool RuleOpen(Element element, Analyze.QdAnalzeItem item)
        {
            return PassesFilter(element);
        }
    }
}
