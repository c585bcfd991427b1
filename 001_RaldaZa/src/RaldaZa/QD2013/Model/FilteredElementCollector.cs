using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Element list that doubles as a collection of filtered results, bound to a source sequence
    /// and an owning element, and disposable.
    /// </summary>
    public class FilteredElementCollector<T> : List<T>, IDisposable, IFilteredElementCollector where T : Element
    {
        /// <summary>
        /// Source sequence the results are drawn from, fixed after construction.
        /// </summary>
        protected readonly IEnumerable<T> Collector;
        protected readonly Element Element;

        /// <summary>
        /// The elements of collector (none when it is null), collected for element.
        /// </summary>
        public FilteredElementCollector(Element element, IEnumerable<T> collector)
        {
            this.Element = element;
            this.Collector = collector ?? new T[0];
            this.AddRange(this.Collector);
        }

        /// <summary>
        /// Calls func on each collected element and, with isDeep, on all elements below it.
        /// </summary>
        public void ForEachElements(Action<Element> func, bool isDeep)
        {
            foreach (T item in this.ToArray())
            {
                if (item == null)
                {
                    continue;
                }
                func(item);
                if (isDeep)
                {
                    item.ForEachElements<Element>(func, false, true);
                }
            }
        }

        /// <summary>
        /// The collected elements (and, with isDeep, the elements below them) that pass filter.
        /// </summary>
        public FilteredElementCollector<Element> WherePasses(ElementFilter filter, bool isDeep)
        {
            List<Element> passed = new List<Element>();
            this.ForEachElements(e =>
            {
                if (filter == null || filter.PassesFilter(e))
                {
                    passed.Add(e);
                }
            }, isDeep);
            return new FilteredElementCollector<Element>(this.Element, passed);
        }

        public void Dispose()
        {
            this.Clear();
        }
    }
}
