/*
 * Builds a new FyItemComparer with the given settings and parent, registers it for type T, and
 * returns it. T is expected to be FyItem, because the explicit cast to IComparer<T> is checked at
 * run time.
 */
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class FyItemComparersFactory : ComparersFactory
    {
        public FyItemComparersFactory()
        {
        }

        #region register
        public IComparer<T> GetFyItemComparer<T>(ComparisonSettings settings = null, BaseComparer parentComparer = null)
        {
            var comparer = new FyItemComparer { Settings = settings, ParentComparer = parentComparer };
            RegisterComparer(comparer, typeof(T));
            return (IComparer<T>)comparer;
        }

        #endregion
    }
}
