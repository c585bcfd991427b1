/*
 * Adds to ObjectsComparer's ComparersFactory a method that returns a new XmItemsComparer through
 * an as cast to IComparer<T>. The cast gives null for any T the comparer does not implement it
 * for; it does implement it for IList<XmItem>.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX.Comparer;
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class XmItemsComparersFactory : ComparersFactory
    {
        public IComparer<T> GetXmItemsComparer<T>(ComparisonSettings settings = null
            , BaseComparer parentComparer = null)
        {
            return new XmItemsComparer() as IComparer<T>;
        }
    }
}
