/*
 * IElement removes itself, returning an int, and builds an IMemento for a MementoKind.
 * IElementFinder adds, removes and clears elements and finds them by a hash code string.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IElement
    {
        int RemoveThis();
        IMemento GenerateMemento(MementoKind kind);
    }

    public interface IElementFinder<TElement>
    {
        void AddItem(System.Collections.Generic.IEnumerable<TElement> clItems);

        void AddItem(TElement clItem);

        void RemoveItem(TElement clItem,string code="");

        TElement FinItem(string hashcode);

        void Clear();
    }
}
