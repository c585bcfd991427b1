/*
 * Base for non-generic ObjectsComparer comparers, built with default ComparisonSettings, no parent
 * and a plain ComparersFactory. Subclasses supply only CalculateDifferences, and the generic
 * overloads forward to it with typeof(T). The Compare overloads with an out parameter judge by
 * those differences. The ones without it ask the library's general member-by-member comparer for
 * the type instead, so the two kinds of Compare can give different answers for the same pair.
 */
using System.Collections.Generic;
using System.Linq;
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer
{
    public abstract class AbstractComparer : BaseComparer, IComparer
    {
        protected AbstractComparer()
            : base(new ComparisonSettings(), null, new ComparersFactory())
        {
        }

        /// <summary>
        /// Similar when no difference was found.
        /// </summary>
        protected bool AreSimilar(IEnumerable<Difference> differences)
        {
            return !differences.Any();
        }

        /// <summary>
        /// Similar as judged by the general member-by-member comparer for the type, with these
        /// settings and this comparer as its parent.
        /// </summary>
        protected bool AreSimilar(System.Type type, object obj1, object obj2)
        {
            return Factory.GetObjectsComparer(type, Settings, this).Compare(type, obj1, obj2);
        }

        public abstract IEnumerable<Difference> CalculateDifferences(System.Type type,
            object obj1, object obj2);

        public IEnumerable<Difference> CalculateDifferences<T>(
            T obj1, T obj2)
        {
            return CalculateDifferences(typeof(T), obj1, obj2);
        }

        public bool Compare(System.Type type, object obj1, object obj2,
            out IEnumerable<Difference> differences)
        {
            differences = CalculateDifferences(type, obj1, obj2);
            // Any() reads only as far as the first difference, so a lazily produced sequence is
            // not fully run here; differences still holds the whole sequence for the caller to
            // enumerate again.
            return AreSimilar(differences);
        }

        public bool Compare(System.Type type, object obj1, object obj2)
        {
            return AreSimilar(type, obj1, obj2);
        }

        public bool Compare<T>(T obj1, T obj2,
            out IEnumerable<Difference> differences)
        {
            return Compare(typeof(T), obj1, obj2, out differences);
        }

        public bool Compare<T>(T obj1, T obj2)
        {
            return AreSimilar(typeof(T), obj1, obj2);
        }
    }
}
