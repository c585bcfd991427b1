using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Walks elements, optionally into children when isDeep is set, or collects the ones that pass
    /// a filter.
    /// </summary>
    public interface IFilteredElementCollector
    {
        void ForEachElements(Action<Element> func, bool isDeep);
        FilteredElementCollector<Element> WherePasses(ElementFilter filter, bool isDeep);

        /// <summary>Whether the index analysis takes the element for the analysis item (null: for any).</summary>
        bool RuleOpen(Element element, Analyze.QdAnalzeItem item);
    }
}
