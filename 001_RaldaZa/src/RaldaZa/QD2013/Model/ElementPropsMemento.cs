using RaldaZa.QD2013.Model.XsItemExp;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    [Serializable]

    public class ElementPropsMemento : ElementMemento
    {
        Dictionary<string, object> _propValues;

        public ElementPropsMemento(Element element) : base(element)
        {

        }
        /// <summary>
        /// Only the first Store on a non-null element takes a snapshot. Later calls keep it, so
        /// undo returns to the state before the first change.
        /// </summary>
        public override void Store(Element element)
        {
            if (element==null)
            {
                return;
            }
            if (_propValues == null)
            {
                _propValues = XsElementFunc.CloneProperties(element);
            }
        }
        public override void UndoIt()
        {
            // The redo record is built and stored before the properties are restored, so it
            // holds the current values.
            IMemento mem = GenMemento();
            XsElementFunc.SetProperties(_target, _propValues);
            OnUndoed(mem);
        }
        public override IMemento GenMemento()
        {
            // The record that redoes an undo (BaseMemento.Undo takes it before UndoIt) holds the
            // current values.
            ElementPropsMemento mem = new ElementPropsMemento(_target);
            mem.Store(_target);
            return mem;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            XmItem xm = XsElementFunc.FindOwner<XmItem>(_target);
            if (xm != null)
            {
                xm.FocusToElement(focusAction);
            }
        }
        protected override void Dispose(bool disposing)
        {
            _propValues = null;
            base.Dispose(disposing);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.PropChange;
        }
    }
}
