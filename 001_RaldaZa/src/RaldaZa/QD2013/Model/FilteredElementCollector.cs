using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// The analysis items (of the index analysis) that take their elements from this collector; a collector
        /// filtered from it shares them.
        /// </summary>
        public List<Analyze.QdAnalzeItem> PropertyValues { get; private set; } = new List<Analyze.QdAnalzeItem>();

        // The rule the next item added takes (AddRuleAndValue, then AddRootNodeValue).
        private Analyze.GsRule _nextRule;

        /// <summary>
        /// The elements whose code or name holds the expression (all for a blank one), sharing this collector's
        /// analysis items.
        /// </summary>
        public FilteredElementCollector<Element> FilterXmPropExp(string exp)
        {
            var passed = this.Where(e => e != null && (string.IsNullOrWhiteSpace(exp) || (e.Code ?? "").Contains(exp.Trim()) || (e.Name ?? "").Contains(exp.Trim()))).Cast<Element>();
            var filtered = new FilteredElementCollector<Element>(this.Element, passed);
            filtered.PropertyValues = this.PropertyValues;
            return filtered;
        }

        /// <summary>
        /// Takes the rule the next analysis item added takes.
        /// </summary>
        public FilteredElementCollector<T> AddRuleAndValue(Analyze.GsRule rule)
        {
            _nextRule = rule;
            return this;
        }

        /// <summary>
        /// Adds the analysis item with the rule last taken: it gathers the collector's elements.
        /// </summary>
        public FilteredElementCollector<T> AddRootNodeValue(Analyze.QdAnalzeItem item)
        {
            if (item.NodeValue == null)
                item.NodeValue = _nextRule;
            foreach (T element in this)
            {
                var analzed = element as IAnalzeElement;
                if (analzed != null && !item.Items.Contains(analzed))
                    item.Items.Add(analzed);
            }
            if (!PropertyValues.Contains(item))
                PropertyValues.Add(item);
            return this;
        }

        /// <summary>
        /// Whether the element is one of the collector's.
        /// </summary>
        public bool RuleOpen(Element element, Analyze.QdAnalzeItem item)
        {
            return element is T && this.Contains((T)element);
        }
    }
}
