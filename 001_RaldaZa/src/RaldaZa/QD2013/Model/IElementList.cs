/*
 * List contract over IQList: an Element indexer, typed and untyped AddItem, search by predicate,
 * its EnumerableType, and insertion at an index with an insertBefore flag.
 */
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    public interface IElementList : IQList
    {
        Element this[int index] { set; get; }
        TChild AddItem<TChild>() where TChild : Element;
        Element AddItem();
        Element FindElement(System.Func<Element, bool> func);
        EnumerableType GetEnumerableType();
        Element InsertItem(Element newitem, int idx, bool insertBefore);
    }
}
