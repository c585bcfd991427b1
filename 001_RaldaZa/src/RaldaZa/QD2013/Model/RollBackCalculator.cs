using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Rolls an item back by undoing recorded changes, the last one first, and leaves the item to
    /// be calculated again (DeHs.CalcelHs for a conversion).
    /// </summary>
    public class RollBackCalculator
    {
        private readonly XmItem _xmItem;
        private readonly MementoList _mementos;

        public RollBackCalculator(XmItem xmItem, MementoList mementos)
        {
            _xmItem = xmItem;
            _mementos = mementos;
        }

        /// <summary>
        /// Undoes each record (a missing record is skipped), then marks the item not calculated.
        /// </summary>
        public void Calc()
        {
            foreach (IMemento memento in _mementos.AsEnumerable().Reverse())
            {
                if (memento != null)
                    memento.UndoIt();
            }
            _xmItem.SetCalcState(false);
        }
    }
}
