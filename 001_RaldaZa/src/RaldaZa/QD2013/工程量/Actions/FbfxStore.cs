/*
 * Gives the undo system a view of the item table of the catalog shown in a CalculateDetailView.
 * CreateMemento returns an undo step for the table's filter state. FilterMemento copies the filter
 * conditions and each item's filtered child list when it is built. UndoIt always clears the
 * filters and puts the copy back only when _putBack is set. Undo first builds the opposite memento
 * from the state as it is now, then acts. So the first undo clears the filters and returns a redo
 * step that restores them, and that step's own undo clears them again.
 */
using RaldaZa.QD2013.CalculateDetail;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 清单视图的数据：所示类别的项目表；Active 为当前的（即本身）
    /// </summary>
    public class FbfxStore
    {
        private readonly CalculateDetailView _view;

        public FbfxStore(CalculateDetailView view)
        {
            _view = view;
        }

        public FbfxStore Active
        {
            // Always the store itself.
            get { return this; }
        }

        /// <summary>
        /// 视图所示类别的项目表；没有时为空
        /// </summary>
        public XmList XmTable
        {
            // Null when the store has no view or the view shows no catalog.
            get { return _view == null || _view.Catalog == null ? null : _view.Catalog.XmItems; }
        }

        /// <summary>
        /// 所选的编制方式：5 为在后台编制；视图不选时为 0
        /// </summary>
        public int CgbzSelectedIndex { get; set; }

        /// <summary>
        /// 视图所示类别的项目（空位除外）；没有项目表时为空表
        /// </summary>
        public List<XmItem> JsBxstore
        {
            // A new list on every read, without null entries.
            get { return XmTable == null ? new List<XmItem>() : XmTable.Where(item => item != null).ToList(); }
        }

        /// <summary>
        /// 项目表所示筛选（条件与各项目所示的下级）的记录：撤销时取消该筛选，全部显示；重做时再按它筛选
        /// </summary>
        public IMemento CreateMemento()
        {
            // putBack is false, so undoing this memento only removes the filters.
            return new FilterMemento(_view, XmTable, false);
        }

        private class FilterMemento : IMemento
        {
            private readonly CalculateDetailView _view;
            private readonly XmList _list;
            private readonly List<Tuple<string, int, string>> _filters;
            private readonly List<Tuple<XmItem, List<XmItem>>> _children;
            private readonly bool _putBack;

            public FilterMemento(CalculateDetailView view, XmList list, bool putBack)
            {
                _view = view;
                _list = list;
                _putBack = putBack;
                // ToList copies the list, so later changes to ShFilters leave the snapshot
                // unchanged.
                _filters = list == null ? new List<Tuple<string, int, string>>() : list.ShFilters.ToList();
                // Only items that currently have filtered children are recorded, each with its own
                // copy of that list.
                _children = list == null ? new List<Tuple<XmItem, List<XmItem>>>() : list.Where(item => item != null && item.FilteredChildren != null)
                    .Select(item => Tuple.Create(item, item.FilteredChildren.ToList())).ToList();
            }

            public IMemento Undo()
            {
                // The redo step is built before UndoIt, so it captures the filters before they are
                // cleared, with putBack flipped.
                IMemento redo = new FilterMemento(_view, _list, !_putBack);
                UndoIt();
                return redo;
            }

            public void UndoIt()
            {
                if (_list == null)
                    return;
                // Every filter and every item's filtered children are dropped, including items
                // added after the snapshot was taken.
                _list.ShFilters.Clear();
                foreach (XmItem item in _list.Where(item => item != null))
                    item.FilteredChildren = null;
                if (_putBack)
                {
                    _list.ShFilters.AddRange(_filters);
                    // The children are copied again, so items never share the memento's list and a
                    // later redo can reuse it.
                    _children.ForEach(child => child.Item1.FilteredChildren = child.Item2.ToList());
                }
                if (_view != null)
                    _view.RefreshData();
            }

            public void FocusToElement(Action<object> focusAction)
            {
            }

            public IElement GetElement
            {
                get { return null; }
            }

            public MementoKind GetKind()
            {
                // Reported as a property change and not a structural edit.
                return MementoKind.PropChange;
            }

            public void Dispose()
            {
            }
        }
    }
}
