/*
 * Visits elements with a callback, or collects the ones that pass a filter; isDeep decides the
 * depth.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public interface IFilteredElementCollector
    {
        void ForEachElements(Action<Element> func, bool isDeep);
        FilteredElementCollector<Element> WherePasses(ElementFilter filter, bool isDeep);
    }
}
