using System.Collections.Generic;
using System.Linq;
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer
{
    public abstract class AbstractComparer<T> : BaseComparer, ObjectsComparer.IComparer<T>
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

        public abstract IEnumerable<Difference> CalculateDifferences(T obj1,
            T obj2);

        /// <summary>
        /// If the sequence is lazy, each later enumeration of the out value reruns
        /// CalculateDifferences.
        /// </summary>
        public bool Compare(T obj1, T obj2,
            out IEnumerable<Difference> differences)
        {
            differences = CalculateDifferences(obj1, obj2);
            return AreSimilar(differences);
        }

        /// <summary>
        /// This overload bypasses CalculateDifferences entirely.
        /// </summary>
        public bool Compare(T obj1, T obj2)
        {
            return AreSimilar(typeof(T), obj1, obj2);
        }
    }
}
