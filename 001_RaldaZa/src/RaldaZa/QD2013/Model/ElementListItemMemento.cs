using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of an element taken out of its list (the fee-editing and formula commands):
    /// UndoIt puts the element back at the place it had; the record it reports (GenMemento) takes
    /// it out again. With removed false it is the record of an element put in, and UndoIt takes it
    /// out.
    /// </summary>
    [Serializable]
    public class ElementListItemMemento<TElement> : ElementMemento where TElement : Element, new()
    {
        protected readonly ElementList<TElement> _list;
        protected readonly int _index;
        protected readonly bool _removed;

        /// <summary>
        /// item was at index of list; removed tells whether it is out of the list now.
        /// </summary>
        public ElementListItemMemento(ElementList<TElement> list, int index, TElement item, bool removed = true)
            : base(item)
        {
            _list = list;
            _index = index;
            _removed = removed;
        }

        public override void UndoIt()
        {
            if (_removed)
                _list.Insert(Math.Min(_index, _list.Count), (TElement)_target);
            else
                _list.Remove((TElement)_target);
        }

        public override IMemento GenMemento()
        {
            return new ElementListItemMemento<TElement>(_list, _index, (TElement)_target, !_removed);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            if (_target != null && focusAction != null)
                focusAction(_target);
        }

        public override MementoKind GetKind()
        {
            return _removed ? MementoKind.DeleteChange : MementoKind.AddChange;
        }

        /// <summary>
        /// The element lives on (in its list or in the redo record), so it is not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }
}
