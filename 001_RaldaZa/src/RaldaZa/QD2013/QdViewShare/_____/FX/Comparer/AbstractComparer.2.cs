using System.Collections.Generic;
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer
{
    public abstract class AbstractComparer<T> : BaseComparer, ObjectsComparer.IComparer<T>
    {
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
