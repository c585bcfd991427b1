using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Trial change of a consumption list (HLList.CreateMemento): it keeps the lines and each
    /// line's data as they were; Rollback puts them back, CommitTry keeps the changes.
    /// </summary>
    public class HLListMemento : IDisposable
    {
        private HLList _list;
        private List<HLItem> _items;
        private List<IMemento> _itemMementos;

        public HLListMemento(HLList list)
        {
            _list = list;
            _items = list.ToList();
            _itemMementos = _items.Select(item => item.CreateMemento()).ToList();
        }

        /// <summary>
        /// Keeps the changes made since the memento was created; true.
        /// </summary>
        public bool CommitTry()
        {
            _items = null;
            _itemMementos = null;
            return true;
        }

        /// <summary>
        /// Puts back the lines and their data as they were when the memento was created; false,
        /// the result of the failed change. After CommitTry it changes nothing.
        /// </summary>
        public bool Rollback()
        {
            if (_items == null)
            {
                return false;
            }
            foreach (var memento in _itemMementos)
            {
                memento.UndoIt();
            }
            _list.Clear();
            foreach (var item in _items)
            {
                _list.Add(item);
            }
            _items = null;
            _itemMementos = null;
            return false;
        }

        /// <summary>
        /// Only lets go of the snapshot; the item mementos are not disposed, since that would
        /// dispose the lines themselves.
        /// </summary>
        public void Dispose()
        {
            _items = null;
            _itemMementos = null;
        }
    }
}
