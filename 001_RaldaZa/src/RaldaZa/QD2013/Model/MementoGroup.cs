/*
 * Bundles several IMemento objects so they act as one undo entry: UndoIt undoes every member, Undo
 * steps only the last member and swaps in the memento it returns, and disposal disposes each
 * member before the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    public class MementoGroup : BaseMemento
    {
        private List<IMemento> _list;
        protected override void Dispose(bool disposing)
        {
            foreach (var item in _list)
            {
                ManageArray.CheckDispose(item);
            }
            base.Dispose(disposing);
        }

        public override void UndoIt()
        {
            ManageArray.RunForeach(_list, item => item.UndoIt());
        }
        public override IMemento GenMemento()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// An empty group throws ArgumentOutOfRangeException here, since the index is -1.
        /// </summary>
        public override IMemento Undo()
        {
            int lastIndex = _list.Count - 1;
            var tmp = _list[lastIndex].Undo();
            _list[lastIndex] = tmp;
            return this;
        }
        public override void FocusToElement(Action<object> focusAction)
        {
            _list.Last().FocusToElement(focusAction);
        }
        /// <summary>
        /// Copies the sequence into a new list, so later changes to the source do not affect the
        /// group.
        /// </summary>
        public MementoGroup(IEnumerable<IMemento> mementos)
        {
            _list = new List<IMemento>(mementos);
        }
        public void Add(IMemento memento)
        {
            this._list.Add(memento);
        }
        public override MementoKind GetKind()
        {
            return MementoKind.GroupKind;
        }
    }
}
