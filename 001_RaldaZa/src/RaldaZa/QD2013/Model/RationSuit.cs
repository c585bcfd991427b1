/*
 * Treats one catalog node as the set of elements a view works on: every element beneath it, and
 * the ancestor chain of any element up to but not including the catalog.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一个视图所操作的元素：一个分部和它下面的全部元素
    /// </summary>
    public class RationSuit
    {
        private readonly GcCatalog catalog;

        public RationSuit(GcCatalog catalog)
        {
            this.catalog = catalog;
        }

        /// <summary>
        /// 分部自己和它下面的全部元素
        /// </summary>
        public IEnumerable<Element> AllElement
        {
            get { return this.catalog.OfClass<Element>(true); }
        }

        /// <summary>
        /// element 和它在本分部之下的各级上级（由近及远）
        /// </summary>
        public IEnumerable<Element> GetPreBigElementSet(Element element)
        {
            var set = new List<Element>();
            // Follows Parent links until null or the catalog, so the catalog is never in the
            // result. An element outside the catalog yields its whole chain up to the top, and a
            // null element yields an empty list.
            for (Element current = element; current != null && current != this.catalog; current = current.Parent)
            {
                set.Add(current);
            }

            return set;
        }
    }
}
