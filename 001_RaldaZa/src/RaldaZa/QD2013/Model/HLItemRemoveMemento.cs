using System;
using RaldaZa.QD2013.Model.XsItemExp;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of a consumption line taken out of its list (消耗量.批量删除): UndoIt puts the
    /// line back at the place it had; the record it reports (GenMemento) takes it out again.
    /// </summary>
    [Serializable]
    public class HLItemRemoveMemento : ElementMemento
    {
        private readonly HLList _list;
        private readonly int _index;
        private readonly bool _removed;

        /// <summary>
        /// item was at index of list; removed tells whether it is out of the list now.
        /// </summary>
        public HLItemRemoveMemento(HLList list, int index, HLItem item, bool removed = true)
            : base(item)
        {
            _list = list;
            _index = index;
            _removed = removed;
        }

        public override void UndoIt()
        {
            if (_removed)
                _list.Insert(Math.Min(_index, _list.Count), (HLItem)_target);
            else
                _list.Remove((HLItem)_target);
        }

        public override IMemento GenMemento()
        {
            return new HLItemRemoveMemento(_list, _index, (HLItem)_target, !_removed);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
                xm.FocusToElement(focusAction);
        }

        public override MementoKind GetKind()
        {
            return _removed ? MementoKind.DeleteChange : MementoKind.AddChange;
        }

        /// <summary>
        /// The line lives on (in its list or in the redo record), so it is not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }
}
