using System;
using RaldaZa.QD2013.Model.XsItemExp;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record of a consumption line taken out of its list (消耗量.批量删除): UndoIt puts the
    /// line back at the place it had; the record it reports (GenMemento) takes it out again. It
    /// focuses the line's item.
    /// </summary>
    [Serializable]
    public class HLItemRemoveMemento : ElementListItemMemento<HLItem>
    {
        /// <summary>
        /// item was at index of list; removed tells whether it is out of the list now.
        /// </summary>
        public HLItemRemoveMemento(HLList list, int index, HLItem item, bool removed = true)
            : base(list, index, item, removed)
        {
        }

        public override IMemento GenMemento()
        {
            return new HLItemRemoveMemento((HLList)_list, _index, (HLItem)_target, !_removed);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
                xm.FocusToElement(focusAction);
        }
    }
}
