/*
 * Builds a new FyItemsComparer on each call, registers it for T, and casts it to IComparer<T>, so
 * T is expected to be IList<FyItem>. Its differences always begin with a Count entry, in which a
 * null list counts as empty.
 */
using ObjectsComparer;
using RaldaZa.QD2013.Extension.MRXStruct.RaldaZa;
using RaldaZa.QD2013.Extension.CopyStrategies;
using RaldaZa.QD2013.Extension.MRXStruct.Factories;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class FyItemsComparersFactory : ComparersFactory
    {
        public FyItemsComparersFactory()
        {
        }

        #region register
        public IComparer<T> GetFyItemsComparer<T>(ComparisonSettings settings = null, BaseComparer parentComparer = null)
        {
            var comparer = new FyItemsComparer { Settings = settings, ParentComparer = parentComparer };
            RegisterComparer(comparer, typeof(T));
            return (IComparer<T>)comparer;
        }

        #endregion
    }
}
