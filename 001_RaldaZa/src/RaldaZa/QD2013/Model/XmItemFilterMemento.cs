/*
 * Snapshots an item's FlData, FY三类费标记 and FilteredChildren when built, and restores them on undo.
 * Undo first snapshots the current state as the redo record, then writes the saved copy back. Undo
 * and redo therefore alternate by exchanging records. CopyFrom takes values from another record of
 * this type into the item, and the key also serves as the IData key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 项目筛选状态的记录（所按特征 FlData、三类费标记、所示下级）；撤销时放回项目。
    /// 作为一行的数据（IData）时，Key 为其所在行（上级）的标识
    /// </summary>
    public class XmItemFilterMemento : IMemento, IData
    {
        private readonly XmItem _item;
        private readonly string _key;
        private readonly Dictionary<int, int> _flData;
        private readonly Dictionary<string, bool> _marks;
        private readonly List<XmItem> _filteredChildren;

        public XmItemFilterMemento(XmItem item, string key)
        {
            _item = item;
            _key = key;
            // Each collection is copied, so later edits to the item do not change the snapshot. A
            // null FlData makes the constructor throw, while null marks or children stay null.
            _flData = new Dictionary<int, int>(item.FlData);
            _marks = item.FY三类费标记 == null ? null : new Dictionary<string, bool>(item.FY三类费标记);
            _filteredChildren = item.FilteredChildren == null ? null : item.FilteredChildren.ToList();
        }

        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// 行的项目取记录的所按特征与三类费标记
        /// </summary>
        public void CopyFrom(IMemento memento)
        {
            XmItemFilterMemento other = memento as XmItemFilterMemento;
            if (other == null)
                return;
            // Only FlData and the marks are taken here; FilteredChildren is left as it is, unlike
            // in PutValuesInto. A record of another type is ignored.
            _item.FlData = new Dictionary<int, int>(other._flData);
            _item.FY三类费标记 = other._marks == null ? null : new Dictionary<string, bool>(other._marks);
        }

        /// <summary>
        /// item 取本记录的值
        /// </summary>
        public void PutValuesInto(XmItem item)
        {
            item.FlData = new Dictionary<int, int>(_flData);
            item.FY三类费标记 = _marks == null ? null : new Dictionary<string, bool>(_marks);
            // Fresh copies again, so the item and this record never share a collection and the
            // record can be applied more than once.
            item.FilteredChildren = _filteredChildren == null ? null : _filteredChildren.ToList();
        }

        public IMemento Undo()
        {
            // The redo record must be built before UndoIt, because it captures the state about to
            // be overwritten.
            IMemento redo = new XmItemFilterMemento(_item, _key);
            UndoIt();
            return redo;
        }

        public void UndoIt()
        {
            PutValuesInto(_item);
        }

        public void FocusToElement(Action<object> focusAction)
        {
            focusAction(_item);
        }

        public IElement GetElement
        {
            get { return _item; }
        }

        public MementoKind GetKind()
        {
            return MementoKind.PropChange;
        }

        public void Dispose()
        {
        }
    }
}
