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
    }
}
