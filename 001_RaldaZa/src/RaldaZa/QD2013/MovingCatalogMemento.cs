using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The move of a bill item from one catalog's items to another's (清单分类): Execute moves it, undo moves it
    /// back and gives the move again (redo).
    /// </summary>
    public class MovingCatalogMemento : BaseMemento, IExecutableMemento
    {
        private readonly XmItem _item;
        private readonly GcCatalog _from;
        private readonly GcCatalog _to;

        public MovingCatalogMemento(XmItem item, GcCatalog from, GcCatalog to)
        {
            _item = item;
            _from = from;
            _to = to;
        }

        /// <summary>
        /// Takes the item out of the first catalog's items and puts it at the end of the second's.
        /// </summary>
        public void Execute()
        {
            Move(_from, _to);
        }

        public override void UndoIt()
        {
            Move(_to, _from);
        }

        /// <summary>
        /// Moves the item back; the move the other way is the redo.
        /// </summary>
        public override IMemento Undo()
        {
            UndoIt();
            return GenMemento();
        }

        public override IMemento GenMemento()
        {
            return new MovingCatalogMemento(_item, _to, _from);
        }

        public override IElement GetElement
        {
            get { return _item; }
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            if (focusAction != null)
                focusAction(_item);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPostion;
        }

        private void Move(GcCatalog from, GcCatalog to)
        {
            from.XmItems.Remove(_item);
            to.XmItems.Add(_item);
        }
    }
}
