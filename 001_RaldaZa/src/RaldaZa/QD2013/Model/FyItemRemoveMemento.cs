using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of a fee taken out of its list (the fee-editing commands): UndoIt puts the fee
    /// back at the place it had; the record it reports (GenMemento) takes it out again. With
    /// removed false it is the record of a fee put in, and UndoIt takes it out.
    /// </summary>
    [Serializable]
    public class FyItemRemoveMemento : ElementMemento
    {
        private readonly FyList _list;
        private readonly int _index;
        private readonly bool _removed;

        /// <summary>
        /// item was at index of list; removed tells whether it is out of the list now.
        /// </summary>
        public FyItemRemoveMemento(FyList list, int index, FyItem item, bool removed = true)
            : base(item)
        {
            _list = list;
            _index = index;
            _removed = removed;
        }

        public override void UndoIt()
        {
            if (_removed)
                _list.Insert(Math.Min(_index, _list.Count), (FyItem)_target);
            else
                _list.Remove((FyItem)_target);
        }

        public override IMemento GenMemento()
        {
            return new FyItemRemoveMemento(_list, _index, (FyItem)_target, !_removed);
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
        /// The fee lives on (in its list or in the redo record), so it is not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }
}
