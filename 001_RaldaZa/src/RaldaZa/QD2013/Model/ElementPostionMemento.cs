using System;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Undo record for an element's position within its list.
    /// </summary>
    [Serializable]
    public class ElementPostionMemento : ElementMemento
    {
        private int position;

        public ElementPostionMemento()
        {
        }

        public ElementPostionMemento(Element element)
            : base(element)
        {
            Store(element);
        }

        /// <summary>
        /// Keeps the element and its index in its list (-1 when it is in none).
        /// </summary>
        public override void Store(Element element)
        {
            _target = element;
            position = element == null ? -1 : element.IndexInList();
        }

        /// <summary>
        /// Moves the element back to the kept index, after taking the redo record.
        /// </summary>
        public override void UndoIt()
        {
            if (_target == null || position < 0)
            {
                return;
            }
            IMemento redo = GenMemento();
            _target.MoveToIdx(position);
            OnUndoed(redo);
        }

        public override IMemento GenMemento()
        {
            return new ElementPostionMemento(_target);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            if (_target != null && focusAction != null)
            {
                focusAction(_target);
            }
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPostion;
        }
    }
}
